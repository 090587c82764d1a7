// Stand-in for the repository base of ABP's Volo.Abp.EntityFrameworkCore package.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.EntityFrameworkCore;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore;

public abstract class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>
    where TDbContext : IEfCoreDbContext
    where TEntity : class, IEntity<TKey>
{
    private readonly IDbContextProvider<TDbContext> _dbContextProvider;

    protected EfCoreRepository(IDbContextProvider<TDbContext> dbContextProvider)
    {
        _dbContextProvider = dbContextProvider;
    }

    /// <summary>
    /// Set by AddAbpDbContext when it creates the repository.
    /// </summary>
    public IAbpLazyServiceProvider LazyServiceProvider { get; set; }

    protected IDataFilter DataFilter => LazyServiceProvider.LazyGetRequiredService<IDataFilter>();

    protected AsyncQueryableExecuter AsyncExecuter { get; } = new();

    public virtual async Task<IQueryable<TEntity>> GetQueryableAsync()
    {
        return (await _dbContextProvider.GetDbContextAsync()).Set<TEntity>();
    }

    public virtual async Task<List<TEntity>> GetListAsync()
    {
        return await (await GetQueryableAsync()).ToListAsync();
    }

    public virtual async Task<TEntity> InsertAsync(TEntity entity, bool autoSave = false)
    {
        var dbContext = await _dbContextProvider.GetDbContextAsync();
        // This stub adds the entity as given and leaves an empty Guid key to EF Core on add,
        // unlike ABP, which first sets such an id from its Guid generator.
        await dbContext.Set<TEntity>().AddAsync(entity);
        if (autoSave)
        {
            await dbContext.SaveChangesAsync();
        }
        return entity;
    }
}

public class AsyncQueryableExecuter
{
    public Task<T> FirstOrDefaultAsync<T>(IQueryable<T> queryable)
    {
        return queryable.FirstOrDefaultAsync();
    }
}

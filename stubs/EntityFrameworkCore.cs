// Stand-in for ABP's Volo.Abp.EntityFrameworkCore package.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Data;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.EntityFrameworkCore;

public interface IEfCoreDbContext
{
    DbSet<TEntity> Set<TEntity>() where TEntity : class;

    Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
}

/// <summary>
/// Each IMultiTenant entity shows only the current tenant's rows while that filter is enabled.
/// </summary>
public abstract class AbpDbContext<TDbContext> : DbContext, IEfCoreDbContext where TDbContext : DbContext
{
    protected AbpDbContext(DbContextOptions<TDbContext> options) : base(options)
    {
    }

    protected bool IsMultiTenantFilterEnabled => this.GetService<IDataFilter>().IsEnabled<IMultiTenant>();

    protected Guid? CurrentTenantId => this.GetService<ICurrentTenant>().Id;

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);

        foreach (var entityType in modelBuilder.Model.GetEntityTypes()
                     .Where(e => typeof(IMultiTenant).IsAssignableFrom(e.ClrType)).ToList())
        {
            var entity = Expression.Parameter(entityType.ClrType, "e");
            var tenantId = Expression.Call(typeof(EF), nameof(EF.Property), new[] { typeof(Guid?) },
                entity, Expression.Constant(nameof(IMultiTenant.TenantId)));
            var self = Expression.Constant(this);
            var filter = Expression.OrElse(
                Expression.Not(Expression.Property(self, nameof(IsMultiTenantFilterEnabled))),
                Expression.Equal(tenantId, Expression.Property(self, nameof(CurrentTenantId))));
            modelBuilder.Entity(entityType.ClrType).HasQueryFilter(Expression.Lambda(filter, entity));
        }
    }
}

public interface IDbContextProvider<TDbContext> where TDbContext : IEfCoreDbContext
{
    Task<TDbContext> GetDbContextAsync();
}

public class DbContextProvider<TDbContext> : IDbContextProvider<TDbContext> where TDbContext : IEfCoreDbContext
{
    private readonly IServiceProvider _serviceProvider;

    public DbContextProvider(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }

    public Task<TDbContext> GetDbContextAsync()
    {
        // This stub takes TDbContext straight from the service provider with no unit of work,
        // unlike ABP, whose provider takes the context from the current unit of work and throws
        // when none is active.
        return Task.FromResult(_serviceProvider.GetRequiredService<TDbContext>());
    }
}

/// <summary>
/// The host application chooses the database provider here, given the connection string.
/// </summary>
public class AbpDbContextOptions
{
    public Action<DbContextOptionsBuilder, string> Configure { get; set; }
}

public class AbpDbContextRegistrationOptions
{
    public List<Type> RepositoryTypes { get; } = new();

    public void AddRepository<TEntity, TRepository>() where TRepository : class
    {
        RepositoryTypes.Add(typeof(TRepository));
    }
}

public class AbpEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddTransient(typeof(IDbContextProvider<>), typeof(DbContextProvider<>));
    }
}

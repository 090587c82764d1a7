// Stand-in for the repository interface of ABP's Volo.Abp.Ddd.Domain package.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories;

public interface IRepository<TEntity, TKey> where TEntity : class, IEntity<TKey>
{
    Task<TEntity> InsertAsync(TEntity entity, bool autoSave = false);

    Task<List<TEntity>> GetListAsync();

    Task<IQueryable<TEntity>> GetQueryableAsync();
}

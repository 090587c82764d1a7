/*
 * Looks up an AI camera from the device number of its server plus camera identifiers. The server
 * is resolved first through the injected server repository, and cameras are then matched on that
 * server's Id. The multi-tenant filter is disabled for the camera query.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.AI.EntityFrameworkCore;
using Zalvotia.Ics.AI.Servers;

namespace Zalvotia.Ics.AI.Cameras;

public class AiCameraRepository : EfCoreRepository<IAIDbContext, AiCamera, Guid>, IAiCameraRepository
{
    private readonly IAiServerRepository _serverRepository;

    public AiCameraRepository(IDbContextProvider<IAIDbContext> dbContextProvider, IAiServerRepository serverRepository) : base(dbContextProvider)
    {
        _serverRepository = serverRepository;
    }

    public virtual async Task<AiCamera> GetAsync(string deviceNo, string cid)
    {
        var server = await _serverRepository.GetAsync(deviceNo);
        // A device number with no matching server yields null, not an exception.
        if (server == null) return null;
        // The tenant filter is off only inside the using block, so cameras of any tenant can
        // match; it is restored when the block exits.
        using (DataFilter.Disable<Volo.Abp.MultiTenancy.IMultiTenant>())
        {
            var query = (await GetQueryableAsync()).Where(x => x.ServerId == server.Id && x.Cid == cid);
            return await AsyncExecuter.FirstOrDefaultAsync(query);
        }
    }

    /// <summary>
    /// Same as the two-argument lookup but Aid must also match; with several matches FirstOrDefault
    /// returns one, since the query has no ordering.
    /// </summary>
    public virtual async Task<AiCamera> GetAsync(string deviceNo, string cid, string aid)
    {
        var server = await _serverRepository.GetAsync(deviceNo);
        if (server == null) return null;
        using (DataFilter.Disable<Volo.Abp.MultiTenancy.IMultiTenant>())
        {
            var query = (await GetQueryableAsync()).Where(x => x.ServerId == server.Id && x.Cid == cid && x.Aid == aid);
            return await AsyncExecuter.FirstOrDefaultAsync(query);
        }
    }
}

/*
 * Adds lookups by device number, matched against the server's Code, on top of the generic EF Core
 * repository.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.AI.EntityFrameworkCore;

namespace Zalvotia.Ics.AI.Servers;

public class AiServerRepository : EfCoreRepository<IAIDbContext, AiServer, Guid>, IAiServerRepository
{
    public AiServerRepository(IDbContextProvider<IAIDbContext> dbContextProvider) : base(dbContextProvider)
    { }

    public virtual async Task<AiServer> GetAsync(string deviceNo)
    {
        // With the tenant filter off, a device number can resolve to a server of any tenant; with
        // duplicate codes one arbitrary match is returned.
        using (DataFilter.Disable<Volo.Abp.MultiTenancy.IMultiTenant>())
        {
            var query = (await GetQueryableAsync()).Where(x => x.Code == deviceNo);
            return await AsyncExecuter.FirstOrDefaultAsync(query);
        }
    }

    public virtual async Task<string[]> GetDeviceNoArr(string deviceNo)
    {
        // A non-empty device number is returned alone without checking that it exists; null or
        // empty instead returns every server's Code via GetListAsync, which does not disable the
        // tenant filter.
        if (!string.IsNullOrEmpty(deviceNo)) return new string[] { deviceNo };
        var list = await GetListAsync();

        return list.Select(s => s.Code).ToArray();
    }
}

/*
 * Returns the server query unchanged whatever the include flag, so nothing related loads.
 */
using System.Linq;

namespace Zalvotia.Ics.AI.Servers;

public static class AiServerEfCoreQueryableExtensions
{
    public static IQueryable<AiServer> IncludeDetails(this IQueryable<AiServer> queryable, bool include = true)
    {
        return queryable;
    }
}

/*
 * Returns the AI type query unchanged whatever the include flag, so nothing related is loaded.
 */
using System.Linq;

namespace Zalvotia.Ics.AI.Cameras;

public static class AiTypeEfCoreQueryableExtensions
{
    public static IQueryable<AiType> IncludeDetails(this IQueryable<AiType> queryable, bool include = true)
    {
        return queryable;
    }
}

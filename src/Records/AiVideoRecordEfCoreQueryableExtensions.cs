/*
 * Returns the video record query unchanged whatever the include flag, so no related data loads.
 */
using System.Linq;

namespace Zalvotia.Ics.AI.Records;

public static class AiVideoRecordEfCoreQueryableExtensions
{
    public static IQueryable<AiVideoRecord> IncludeDetails(this IQueryable<AiVideoRecord> queryable, bool include = true)
    {
        return queryable;
    }
}

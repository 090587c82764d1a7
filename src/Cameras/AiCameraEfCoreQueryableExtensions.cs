/*
 * Returns the camera query unchanged whatever the include flag, so no related data is loaded.
 */
using System.Linq;

namespace Zalvotia.Ics.AI.Cameras;

public static class AiCameraEfCoreQueryableExtensions
{
    public static IQueryable<AiCamera> IncludeDetails(this IQueryable<AiCamera> queryable, bool include = true)
    {
        return queryable;
    }
}

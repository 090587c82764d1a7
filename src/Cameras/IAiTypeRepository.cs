/*
 * Repository of AiType with only the base IRepository operations.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.AI.Cameras;

public interface IAiTypeRepository : IRepository<AiType, Guid>
{
}

/*
 * Repository of AiVideoRecord with only the base IRepository operations.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.AI.Records;

public interface IAiVideoRecordRepository : IRepository<AiVideoRecord, Guid>
{
}

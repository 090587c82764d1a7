/*
 * Repository for AI video records that adds nothing to the generic EF Core repository, which
 * supplies every query and write through the DbContext interface.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.AI.EntityFrameworkCore;

namespace Zalvotia.Ics.AI.Records;

public class AiVideoRecordRepository : EfCoreRepository<IAIDbContext, AiVideoRecord, Guid>, IAiVideoRecordRepository
{
    public AiVideoRecordRepository(IDbContextProvider<IAIDbContext> dbContextProvider) : base(dbContextProvider)
    {
    }
}

/*
 * Repository for AI types that adds nothing to the generic EF Core repository, which supplies
 * every query and write against the module's DbContext interface.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.AI.EntityFrameworkCore;

namespace Zalvotia.Ics.AI.Cameras;

public class AiTypeRepository : EfCoreRepository<IAIDbContext, AiType, Guid>, IAiTypeRepository
{
    public AiTypeRepository(IDbContextProvider<IAIDbContext> dbContextProvider) : base(dbContextProvider)
    {
    }
}

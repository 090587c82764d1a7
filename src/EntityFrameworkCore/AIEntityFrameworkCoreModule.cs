/*
 * Registers the AI DbContext with dependency injection once the domain and EF Core framework
 * modules are loaded. It also binds four entities to their custom repository classes.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Zalvotia.Ics.AI.Records;
using Zalvotia.Ics.AI.Servers;
using Zalvotia.Ics.AI.Cameras;

namespace Zalvotia.Ics.AI.EntityFrameworkCore;

[DependsOn(
    typeof(AIDomainModule),
    typeof(AbpEntityFrameworkCoreModule)
)]
public class AIEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Each AddRepository maps an entity to its custom class, so asking for that entity's
        // repository resolves the class with its extra lookups.
        context.Services.AddAbpDbContext<AIDbContext>(options =>
        {
            options.AddRepository<AiVideoRecord, AiVideoRecordRepository>();
            options.AddRepository<AiServer, AiServerRepository>();
            options.AddRepository<AiType, AiTypeRepository>();
            options.AddRepository<AiCamera, AiCameraRepository>();
        });
    }
}

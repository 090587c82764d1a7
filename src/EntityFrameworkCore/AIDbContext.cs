/*
 * EF Core context for the AI module's database, bound to the module's connection string name. It
 * exposes sets for video records, cameras, servers, AI types and AI cameras, implements the
 * interface the repositories depend on, and delegates table mapping to ConfigureAI.
 */
using Volo.Abp.Data;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore.Modeling;
using Zalvotia.Ics.AI.Records;
using Zalvotia.Ics.AI.Servers;
using Zalvotia.Ics.AI.Cameras;

namespace Zalvotia.Ics.AI.EntityFrameworkCore;

[ConnectionStringName(AIDbProperties.ConnectionStringName)]
public class AIDbContext : AbpDbContext<AIDbContext>, IAIDbContext
{
    //video
    public DbSet<AiVideoRecord> AiVideoRecords { get; set; }
    public DbSet<Camera> Cameras { get; set; }
    public DbSet<AiServer> AiServers { get; set; }

    public DbSet<AiType> AiTypes { get; set; }
    public DbSet<AiCamera> AiCameras { get; set; }

    public AIDbContext(DbContextOptions<AIDbContext> options)
        : base(options)
    {

    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // The base call runs first so the framework's own model configuration is in place before
        // this module's entities are mapped.
        base.OnModelCreating(builder);

        builder.ConfigureAI();
    }
}

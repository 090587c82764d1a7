/*
 * Abstraction over the AI DbContext that the repositories are typed against, carrying the same
 * connection string name and the same five entity sets as the concrete context.
 */
using Volo.Abp.Data;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.AI.Records;
using Zalvotia.Ics.AI.Cameras;
using Zalvotia.Ics.AI.Servers;

namespace Zalvotia.Ics.AI.EntityFrameworkCore;

[ConnectionStringName(AIDbProperties.ConnectionStringName)]
public interface IAIDbContext : IEfCoreDbContext
{
    DbSet<AiVideoRecord> AiVideoRecords { get; set; }
    DbSet<Camera> Cameras { get; set; }
    DbSet<AiServer> AiServers { get; set; }

    DbSet<AiType> AiTypes { get; set; }
    DbSet<AiCamera> AiCameras { get; set; }
}

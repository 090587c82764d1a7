/*
 * Maps four of the AI module's entities to tables whose names are built from a table prefix and
 * schema. The defaults come from the module's database properties, and an optional callback may
 * change them before any mapping runs.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore.Modeling;
using Zalvotia.Ics.AI.Records;
using Zalvotia.Ics.AI.Servers;
using Zalvotia.Ics.AI.Cameras;

namespace Zalvotia.Ics.AI.EntityFrameworkCore;

public static class AIDbContextModelCreatingExtensions
{
    public static void ConfigureAI(
        this ModelBuilder builder,
        Action<AIModelBuilderConfigurationOptions> optionsAction = null)
    {
        Check.NotNull(builder, nameof(builder));

        var options = new AIModelBuilderConfigurationOptions(
            AIDbProperties.DbTablePrefix,
            AIDbProperties.DbSchema
        );

        // The callback runs after the defaults are set, so whatever it assigns to prefix or schema
        // is what every table below uses.
        optionsAction?.Invoke(options);

        //video
        builder.Entity<AiVideoRecord>(b =>
        {
            // The table name is the prefix followed by the entity name, so a prefix of App gives
            // AppAiVideoRecords.
            b.ToTable(options.TablePrefix + "AiVideoRecords", options.Schema);
            // Applies the framework's standard configuration for the entity's base-class and
            // interface properties.
            b.ConfigureByConvention();
            // Six separate single-column indexes, not one composite index, are created; this is
            // the only entity given indexes here.
            b.HasIndex(x => x.TenantId);
            b.HasIndex(x => x.DeviceNo);
            b.HasIndex(x => x.Aid);
            b.HasIndex(x => x.ClientTime);
            b.HasIndex(x => x.IsClosed);
            b.HasIndex(x => x.CameraId);
        });

        builder.Entity<AiServer>(b =>
        {
            b.ToTable(options.TablePrefix + "AiServers", options.Schema);
            b.ConfigureByConvention();
        });

        builder.Entity<AiType>(b =>
        {
            b.ToTable(options.TablePrefix + "AiTypes", options.Schema);
            b.ConfigureByConvention();
        });

        builder.Entity<AiCamera>(b =>
        {
            b.ToTable(options.TablePrefix + "AiCameras", options.Schema);
            b.ConfigureByConvention();
        });

    }
}

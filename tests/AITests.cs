/*
 * Runs the example host on a shared-cache in-memory SQLite database named at random for each test
 * instance. InitializeAsync starts ExampleModule with that connection string as a command-line
 * setting, creates the schema, and seeds servers and cameras of two tenants with no tenant set.
 * The facts switch tenant with ChangeTenant and check registration, naming, lookups and filtering.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Data;
using Volo.Abp.MultiTenancy;
using Xunit;
using Zalvotia.Ics.AI.Cameras;
using Zalvotia.Ics.AI.EntityFrameworkCore;
using Zalvotia.Ics.AI.Example;
using Zalvotia.Ics.AI.Records;
using Zalvotia.Ics.AI.Servers;

namespace Zalvotia.Ics.AI.Tests;

/// <summary>
/// The example host on in-memory SQLite, with servers and cameras of two tenants.
/// </summary>
public class AITests : IAsyncLifetime
{
    private static readonly Guid TenantA = Guid.NewGuid();
    private static readonly Guid TenantB = Guid.NewGuid();
    private readonly string _connectionString = $"Data Source={Guid.NewGuid()};Mode=Memory;Cache=Shared";
    private SqliteConnection _keepAlive;
    private IAbpApplicationWithInternalServiceProvider _application;
    private AiServer _serverB;
    private AiCamera _fireB;

    private T Get<T>() => _application.ServiceProvider.GetRequiredService<T>();

    /// <summary>
    /// Disposing the result restores the tenant that was in effect before the switch.
    /// </summary>
    private IDisposable ChangeTenant(Guid? id) => Get<ICurrentTenant>().Change(id);

    public async Task InitializeAsync()
    {
        // This connection stays open until after the host is disposed, because SQLite drops a
        // shared-cache in-memory database when its last connection closes.
        _keepAlive = new SqliteConnection(_connectionString);
        _keepAlive.Open();
        _application = await AbpApplicationFactory.CreateAsync<ExampleModule>(options =>
            options.Configuration.CommandLineArgs = new[] { "--ConnectionStrings:AI=" + _connectionString });
        await _application.InitializeAsync();
        Get<AIDbContext>().Database.EnsureCreated();

        var servers = Get<IAiServerRepository>();
        // With autoSave true, each row is written at once, and the Id filled in on insert is
        // reused below as ServerId.
        var serverA = await servers.InsertAsync(new AiServer { TenantId = TenantA, Code = "DEV-A" }, true);
        await servers.InsertAsync(new AiServer { TenantId = TenantA, Code = "DEV-A2" }, true);
        _serverB = await servers.InsertAsync(new AiServer { TenantId = TenantB, Code = "DEV-B" }, true);
        var cameras = Get<IAiCameraRepository>();
        await cameras.InsertAsync(new AiCamera { TenantId = TenantA, ServerId = serverA.Id, Cid = "1", Aid = "fire" }, true);
        // Tenant B gets two DEV-B cameras with Cid 1 that differ only by Aid.
        await cameras.InsertAsync(new AiCamera { TenantId = TenantB, ServerId = _serverB.Id, Cid = "1", Aid = "smoke" }, true);
        _fireB = await cameras.InsertAsync(new AiCamera { TenantId = TenantB, ServerId = _serverB.Id, Cid = "1", Aid = "fire" }, true);
    }

    public Task DisposeAsync()
    {
        _application.Dispose();
        _keepAlive.Dispose();
        return Task.CompletedTask;
    }

    [Fact]
    public void Start_resolves_the_repositories_on_the_AI_connection_string()
    {
        // Each interface must resolve to its own concrete class, and the context must use exactly
        // the start-up string.
        Assert.IsType<AiVideoRecordRepository>(Get<IAiVideoRecordRepository>());
        Assert.IsType<AiServerRepository>(Get<IAiServerRepository>());
        Assert.IsType<AiTypeRepository>(Get<IAiTypeRepository>());
        Assert.IsType<AiCameraRepository>(Get<IAiCameraRepository>());
        Assert.Equal(_connectionString, Get<AIDbContext>().Database.GetConnectionString());
    }

    [Fact]
    public void Mapping_names_tables_by_prefix_and_schema()
    {
        var model = Get<AIDbContext>().Model;
        Assert.Equal(
            new[] { "AiAiVideoRecords", "AiAiServers", "AiAiTypes", "AiAiCameras", "Cameras" },
            new[] { typeof(AiVideoRecord), typeof(AiServer), typeof(AiType), typeof(AiCamera), typeof(Camera) }
                .Select(t => model.FindEntityType(t).GetTableName()));
        Assert.Equal(6, model.FindEntityType(typeof(AiVideoRecord)).GetIndexes().Count());

        var builder = new ModelBuilder();
        builder.ConfigureAI(options =>
        {
            options.TablePrefix = "Ics";
            options.Schema = "ai";
        });
        var server = builder.Model.FindEntityType(typeof(AiServer));
        // Ics plus AiServers gives IcsAiServers, so the given prefix replaces the default Ai.
        Assert.Equal("IcsAiServers", server.GetTableName());
        Assert.Equal("ai", server.GetSchema());
    }

    [Fact]
    public async Task Server_lookup_crosses_tenants_and_restores_the_filter()
    {
        var servers = Get<IAiServerRepository>();
        using (ChangeTenant(TenantA))
        {
            // Tenant A still finds tenant B's server, and an unknown code gives null.
            Assert.Equal(_serverB.Id, (await servers.GetAsync("DEV-B")).Id);
            Assert.Null(await servers.GetAsync("DEV-X"));
            Assert.True(Get<IDataFilter>().IsEnabled<IMultiTenant>());
        }
    }

    [Fact]
    public async Task Device_numbers_are_the_given_one_or_the_current_tenants()
    {
        var servers = Get<IAiServerRepository>();
        using (ChangeTenant(TenantA))
        {
            // A non-empty argument comes back alone, whether or not a server has that code.
            Assert.Equal(new[] { "DEV-X" }, await servers.GetDeviceNoArr("DEV-X"));
            // Null and empty both give only tenant A's codes, sorted to ignore row order.
            Assert.Equal(new[] { "DEV-A", "DEV-A2" }, (await servers.GetDeviceNoArr(null)).OrderBy(c => c));
            Assert.Equal(new[] { "DEV-A", "DEV-A2" }, (await servers.GetDeviceNoArr("")).OrderBy(c => c));
        }
    }

    [Fact]
    public async Task Camera_lookup_by_channel_crosses_tenants()
    {
        var cameras = Get<IAiCameraRepository>();
        using (ChangeTenant(TenantA))
        {
            // Both DEV-B cameras with Cid 1 belong to tenant B, so only ServerId is compared.
            Assert.Equal(_serverB.Id, (await cameras.GetAsync("DEV-B", "1")).ServerId);
            Assert.Null(await cameras.GetAsync("DEV-X", "1"));
        }
    }

    [Fact]
    public async Task Camera_lookup_by_type_picks_the_asked_one()
    {
        var cameras = Get<IAiCameraRepository>();
        // The Aid fire row is chosen over smoke, and an Aid with no row gives null.
        Assert.Equal(_fireB.Id, (await cameras.GetAsync("DEV-B", "1", "fire")).Id);
        Assert.Null(await cameras.GetAsync("DEV-B", "1", "helmet"));
    }

    [Fact]
    public async Task Records_and_types_are_inserted_and_listed_with_records_filtered_by_tenant()
    {
        var records = Get<IAiVideoRecordRepository>();
        // This record is only added to the context here; the next insert's autoSave calls
        // SaveChangesAsync on the context.
        await records.InsertAsync(new AiVideoRecord { TenantId = TenantA, DeviceNo = "DEV-A" });
        await records.InsertAsync(new AiVideoRecord { TenantId = TenantB, DeviceNo = "DEV-B" }, true);
        var types = Get<IAiTypeRepository>();
        var type = await types.InsertAsync(new AiType(), true);

        using (ChangeTenant(TenantB))
        {
            // Under tenant B, the tenant-A record is filtered out of the queryable.
            Assert.Equal(new[] { "DEV-B" }, (await records.GetQueryableAsync()).IncludeDetails().Select(r => r.DeviceNo).ToList());
        }
        // AiType is not IMultiTenant, so no tenant filter hides its one row even with no tenant
        // set.
        Assert.Equal(type.Id, (await types.GetQueryableAsync()).IncludeDetails().Single().Id);
    }
}

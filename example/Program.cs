/*
 * Starts the AI module as a console host on SQLite and prints lookups chosen by the positional
 * arguments. ExampleModule makes each context use SQLite with the connection string it is handed.
 * Main initializes the application and creates the schema if it is absent. It then prints the
 * device numbers, the server for the first word, and the camera for the second and an optional
 * third word, stopping wherever the words run out.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Zalvotia.Ics.AI.Cameras;
using Zalvotia.Ics.AI.EntityFrameworkCore;
using Zalvotia.Ics.AI.Servers;

namespace Zalvotia.Ics.AI.Example;

[DependsOn(typeof(AIEntityFrameworkCoreModule))]
public class ExampleModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpDbContextOptions>(options => options.Configure = (builder, connectionString) => builder.UseSqlite(connectionString));
    }
}

public static class Program
{
    public static async Task Main(string[] args)
    {
        using var application = await AbpApplicationFactory.CreateAsync<ExampleModule>(options => options.Configuration.CommandLineArgs = args);
        await application.InitializeAsync();
        var services = application.ServiceProvider;
        services.GetRequiredService<AIDbContext>().Database.EnsureCreated();

        // [deviceNo [cid [aid]]], leaving out options such as --ConnectionStrings:AI=...
        var words = args.Where(a => !a.StartsWith("-")).ToArray();
        var deviceNo = words.ElementAtOrDefault(0);
        var servers = services.GetRequiredService<IAiServerRepository>();
        // deviceNo is null here when no positional words were given, and it is passed to
        // GetDeviceNoArr as is.
        Console.WriteLine("Device numbers: " + string.Join(", ", await servers.GetDeviceNoArr(deviceNo)));
        if (deviceNo == null) return;

        var server = await servers.GetAsync(deviceNo);
        Console.WriteLine(server == null ? "Server: none" : $"Server: {server.Id} {server.Code}");
        if (words.Length < 2) return;

        var cameras = services.GetRequiredService<IAiCameraRepository>();
        // Two words call the (deviceNo, cid) overload and three words add aid; any words after the
        // third are ignored.
        var camera = words.Length < 3 ? await cameras.GetAsync(deviceNo, words[1]) : await cameras.GetAsync(deviceNo, words[1], words[2]);
        Console.WriteLine(camera == null ? "Camera: none" : $"Camera: {camera.Id} {camera.Cid} {camera.Aid}");
    }
}

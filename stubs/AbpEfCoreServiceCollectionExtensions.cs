// Stand-in for the registration helper of ABP's Volo.Abp.EntityFrameworkCore package.
using System;
using System.Linq;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Volo.Abp.Data;
using Volo.Abp.DependencyInjection;
using Volo.Abp.EntityFrameworkCore;

namespace Microsoft.Extensions.DependencyInjection;

public static class AbpEfCoreServiceCollectionExtensions
{
    /// <summary>
    /// The context gets the connection string named by its [ConnectionStringName], else "Default", and the
    /// provider set in AbpDbContextOptions; each repository resolves by its class and its interfaces.
    /// </summary>
    public static IServiceCollection AddAbpDbContext<TDbContext>(
        this IServiceCollection services,
        Action<AbpDbContextRegistrationOptions> optionsBuilder = null)
        where TDbContext : DbContext, IEfCoreDbContext
    {
        var options = new AbpDbContextRegistrationOptions();
        optionsBuilder?.Invoke(options);

        var name = typeof(TDbContext).GetCustomAttribute<ConnectionStringNameAttribute>()?.Name ?? "Default";
        services.AddDbContext<TDbContext>((serviceProvider, builder) =>
        {
            // This stub reads the string straight from configuration, unlike ABP, which resolves
            // it through IConnectionStringResolver and so can also pick a tenant's own connection
            // string.
            var connectionString = serviceProvider.GetRequiredService<IConfiguration>().GetConnectionString(name);
            serviceProvider.GetRequiredService<IOptions<AbpDbContextOptions>>().Value.Configure?.Invoke(builder, connectionString);
        });
        foreach (var contextType in typeof(TDbContext).GetInterfaces().Where(i => typeof(IEfCoreDbContext).IsAssignableFrom(i)))
        {
            services.AddScoped(contextType, sp => sp.GetRequiredService<TDbContext>());
        }

        foreach (var repositoryType in options.RepositoryTypes)
        {
            services.AddTransient(repositoryType, sp =>
            {
                var repository = ActivatorUtilities.CreateInstance(sp, repositoryType);
                repositoryType.GetProperty("LazyServiceProvider").SetValue(repository, new AbpLazyServiceProvider(sp));
                return repository;
            });
            foreach (var serviceType in repositoryType.GetInterfaces())
            {
                services.AddTransient(serviceType, sp => sp.GetRequiredService(repositoryType));
            }
        }
        return services;
    }
}

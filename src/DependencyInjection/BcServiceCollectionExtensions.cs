using LorraBex.Authentication;
using LorraBex.Factories;
using Microsoft.Extensions.DependencyInjection;

namespace LorraBex.DependencyInjection;


public static class BcServiceCollectionExtensions
{
    /// <summary>
    /// Registers the named HttpClients and the singleton token provider, item client factory and
    /// sales order client factory; call once at startup.
    /// </summary>
    public static IServiceCollection AddBcClients(this IServiceCollection services)
    {
        // HttpClient for item queries
        services.AddHttpClient("LorraBex.ItemClient");

        // HttpClient for token acquisition
        services.AddHttpClient("LorraBex.TokenProvider");

        // Singletons, so one token provider and one factory of each kind serve every request for the
        // app's lifetime.
        services.AddSingleton<IBcTokenProvider, BcTokenProvider>();
        services.AddSingleton<IBcItemClientFactory, BcItemClientFactory>();
        services.AddSingleton<IBcSalesOrderClientFactory, BcSalesOrderClientFactory>();

        return services;
    }
}

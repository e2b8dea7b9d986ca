/*
 * Starts the BcServer app on a free local port, points BC_TENANT_BASE and BC_TOKEN_URL at it, and
 * then builds the library's services. The settings are set before the services are built because
 * BcTokenProvider reads its settings in its constructor.
 */
using BcServer;
using LorraBex.DependencyInjection;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace LorraBex.Tests;

/// <summary>
/// Starts the Business Central stand-in on 127.0.0.1 with stubs/BcServer/data.json and points the
/// library's settings at it.
/// </summary>
public sealed class BcServerFixture : IAsyncLifetime
{
    public const string ClientState = "ProductionDKSales-dksales";
    private const string Tenant = "00000000-0000-0000-0000-000000000000";

    private WebApplication _server = null!;
    public ServiceProvider Services { get; private set; } = null!;

    public async Task InitializeAsync()
    {
        // These are set before Build, which reads both from configuration and throws when either
        // is missing. The token provider later sends the same pair, so the server grants its
        // tokens.
        Environment.SetEnvironmentVariable("BC_CLIENT_ID", "lorrabex-tests");
        Environment.SetEnvironmentVariable("BC_CLIENT_SECRET", "tests-secret");
        // Port 0 lets the system pick a free port; the bound address is known only after
        // StartAsync, so it is read after that call.
        _server = BcServerApp.Build(["--urls", "http://127.0.0.1:0", "--data", Path.Combine(AppContext.BaseDirectory, "data.json")]);
        await _server.StartAsync();
        var url = _server.Urls.Single();
        Environment.SetEnvironmentVariable("BC_TENANT_BASE", $"{url}/v2.0/{Tenant}/");
        Environment.SetEnvironmentVariable("BC_TOKEN_URL", $"{url}/{Tenant}/oauth2/v2.0/token");
        Services = NewServices();
    }

    /// <summary>
    /// Builds a new container on each call; the token provider tests use it to get a provider built
    /// from the settings as they stand at that moment.
    /// </summary>
    public static ServiceProvider NewServices() => new ServiceCollection().AddBcClients().BuildServiceProvider();

    public async Task DisposeAsync()
    {
        // The services are disposed first, then the server.
        await Services.DisposeAsync();
        await _server.DisposeAsync();
    }
}

[CollectionDefinition("BcServer")]
public sealed class BcServerCollection : ICollectionFixture<BcServerFixture>;

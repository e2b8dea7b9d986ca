/*
 * Tests BcClientStateService against the Datahub mapping tables in PostgreSQL, reached through the
 * setting DATAHUB_CONNECTION. Each test fills the tables with Mapping and Market rows and builds
 * the service with Service. When no environment is passed, the host's environment decides which
 * rows count. The tests then check the lookups, the active flags and the environments.
 */
using CCUtilities.Helpers;
using LorraBex.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Npgsql;

namespace LorraBex.Tests;

/// <summary>
/// Against the Datahub tables of stubs/datahub.sql; each test starts from empty tables.
/// </summary>
public class BcClientStateServiceTests
{
    /// <summary>
    /// xUnit creates a new instance of the class for every test, so this constructor empties both
    /// tables before each test, and the tests need no cleanup of their own.
    /// </summary>
    public BcClientStateServiceTests() =>
        Execute("""TRUNCATE "MappingSheet"."BcCompanyMappingReturnMarkets", "MappingSheet"."BcCompanyMapping" """);

    /// <summary>
    /// The parameters carry no names, so Npgsql binds them by position: the first value fills $1,
    /// the second $2, and so on, in the order given.
    /// </summary>
    private static void Execute(string sql, params object[] values)
    {
        using var connection = new NpgsqlConnection(ConnectionManager.GetDatahubConnection());
        connection.Open();
        using var command = new NpgsqlCommand(sql, connection);
        foreach (var value in values)
            command.Parameters.Add(new NpgsqlParameter { Value = value });
        command.ExecuteNonQuery();
    }

    /// <summary>
    /// The insert has no column list, so the values must follow the table's column order.
    /// Mapping(1, "dksales") gives DatabaseName Database1 and CompanyID company-1, as the first
    /// test checks; hq and active feed the HQ lookup and the active filter.
    /// </summary>
    private static void Mapping(int id, string clientState, string environment = "Production", bool hq = false, int active = 1) =>
        Execute("""INSERT INTO "MappingSheet"."BcCompanyMapping" VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9)""",
            id, clientState, $"Database{id}", $"company-{id}", "Sales", hq, environment, "dk", active);

    /// <summary>
    /// mappingId is the id of the Mapping row that the market belongs to; Market(1, 1, "DK") adds
    /// the market DK, named "Market DK", to mapping 1.
    /// </summary>
    private static void Market(int id, int mappingId, string code, int active = 1) =>
        Execute("""INSERT INTO "MappingSheet"."BcCompanyMappingReturnMarkets" VALUES ($1, $2, $3, $4, $5)""",
            id, mappingId, $"Market {code}", code, active);

    /// <summary>
    /// Builds a new host on each call, with the given environment name, so that tests can compare
    /// the rows each environment reads.
    /// </summary>
    private static IBcClientStateService Service(string environment = "Production")
    {
        var builder = Host.CreateApplicationBuilder(new HostApplicationBuilderSettings { EnvironmentName = environment });
        builder.Services.AddSingleton<IBcClientStateService, BcClientStateService>();
        return builder.Build().Services.GetRequiredService<IBcClientStateService>();
    }

    [Fact]
    public async Task ReadsTheCompanyIdAndMappingOfAClientState()
    {
        Mapping(1, "dksales");
        Market(1, 1, "DK");
        var service = Service();

        Assert.Equal("company-1", await service.GetCompanyIdFromClientState("dksales"));
        var mapping = await service.GetClientStateMapping("dksales");
        Assert.NotNull(mapping);
        Assert.Equal(("dksales", "Database1", "company-1", "Sales", false, "Production", "dk"),
            (mapping.ClientState, mapping.DatabaseName, mapping.CompanyID, mapping.SalesEntity, mapping.IsHQClientState, mapping.Environment, mapping.KlaviyoSite));
        Assert.Equal("Market DK", Assert.Single(mapping.ReturnMarkets!).MarketName);
    }

    [Fact]
    public async Task ReadsTheHQMapping()
    {
        Mapping(1, "dksales");
        Mapping(2, "cchq", hq: true);

        Assert.Equal("cchq", (await Service().GetHQClientStateMapping())?.ClientState);
    }

    [Fact]
    public async Task ReadsTheReturnMarketsOfAClientState()
    {
        Mapping(1, "dksales");
        Market(1, 1, "DK");
        Market(2, 1, "SE");

        var markets = await Service().GetReturnMarketsForClientState("dksales");

        // The codes are sorted first because the test does not rely on the order in which the
        // service returns markets.
        Assert.Equal(["DK", "SE"], markets!.Select(m => m.MarketCode).Order());
    }

    [Fact]
    public async Task ReadsTheClientStatesOfAMarketCode()
    {
        Mapping(1, "dksales");
        Mapping(2, "sesales");
        Mapping(3, "dkshop");
        Market(1, 1, "DK");
        Market(2, 2, "SE");
        Market(3, 3, "DK");

        // sesales is left out because its only market is SE.
        Assert.Equal(["dksales", "dkshop"], (await Service().GetClientStatesByReturnMarket("DK"))!.Order());
    }

    [Fact]
    public async Task LeavesOutInactiveRowsAndMarkets()
    {
        Mapping(1, "dksales");
        Mapping(2, "oldsales", active: 0);
        Market(1, 1, "DK");
        Market(2, 1, "SE", active: 0);
        var service = Service();

        // An inactive mapping reads as null, an inactive market is dropped from a state's markets,
        // and a code found only on inactive markets gives an empty array, not null.
        Assert.Null(await service.GetClientStateMapping("oldsales"));
        Assert.Equal("DK", Assert.Single((await service.GetReturnMarketsForClientState("dksales"))!).MarketCode);
        Assert.Empty((await service.GetClientStatesByReturnMarket("SE"))!);
    }

    [Fact]
    public async Task AnUnknownClientStateAndOneWithoutMarketsGiveNull()
    {
        Mapping(1, "dksales");
        var service = Service();

        Assert.Null(await service.GetCompanyIdFromClientState("nosuchstate"));
        // A client state with no markets gives null rather than an empty collection, unlike the
        // empty array for a market code that no state uses.
        Assert.Null(await service.GetReturnMarketsForClientState("dksales"));
    }

    [Fact]
    public async Task ReadsTheRowsOfTheHostsEnvironment()
    {
        Mapping(1, "dksales", "Production");
        Mapping(2, "dksales", "Development");

        // Both rows share the client state and differ only by environment; with no environment
        // passed, each service reads the row of its own host's environment.
        Assert.Equal("company-2", await Service("Development").GetCompanyIdFromClientState("dksales"));
        Assert.Equal("company-1", await Service("Production").GetCompanyIdFromClientState("dksales"));
    }
}

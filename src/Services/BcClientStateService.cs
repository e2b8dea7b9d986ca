/*
 * Loads client-state to company mappings from a SQL Server configuration database once, at
 * construction, and answers lookups from that in-memory copy. The constructor reads all active
 * mapping rows, groups them by environment, and for each row runs a second query for its active
 * return markets. The result is a two-level read-only map from environment to client state to
 * mapping. The public methods take an optional environment name, fall back to the host's
 * environment, look the value up, log the result and return it as an already completed task. Rows
 * changed in the database after startup are not seen until the service is built again.
 */
using System.Collections.ObjectModel;
using System.Data;
using LorraBex.Models.Services.BcClientStateService;
using CCUtilities.Helpers;
using Microsoft.Extensions.Logging;
using System.Data.SqlClient;
using Microsoft.Extensions.Hosting;

namespace LorraBex.Services;

public class BcClientStateService : IBcClientStateService
{
    private readonly ILogger<BcClientStateService> _logger;

    /// <summary>
    /// The outer key is the Environment column value and the inner key is the ClientState; both use
    /// the default case-sensitive string comparison.
    /// </summary>
    private readonly ReadOnlyDictionary<string, ReadOnlyDictionary<string, BcClientStateMapping>>
        _clientStateCompanyMappings;

    /// <summary>
    /// Either "Development" or "Production", so database rows whose Environment holds any other
    /// value can only be reached by passing that name explicitly.
    /// </summary>
    private readonly string _enviromentName;

    public BcClientStateService(ILogger<BcClientStateService> logger, IHostEnvironment environment)
    {
        _logger = logger;

        // Runs blocking queries inside the constructor, so a database failure or a duplicate
        // client state makes construction of the service throw.
        _clientStateCompanyMappings = GetClientStateMappings();

        if (environment.IsDevelopment())
            _enviromentName = "Development";
        else
            _enviromentName = "Production";
    }

    public Task<string?> GetCompanyIdFromClientState(string clientstate, string? enviroment = null)
    {
        BcClientStateMapping? _retObj = null;

        // A null argument selects the host's name; for example, in a development host
        // GetCompanyIdFromClientState("X") looks in the "Development" map for key "X".
        string mappingEnviroment = enviroment ?? _enviromentName;

        if (_clientStateCompanyMappings.TryGetValue(mappingEnviroment, out var mappings))
            if (mappings.TryGetValue(clientstate, out var mapping))
                _retObj = mapping;

        _logger.LogInformation(
            "Retrieved company ID {CompanyID} for clientstate {ClientState} in environment {Environment}",
            _retObj?.CompanyID, clientstate, mappingEnviroment);

        // Null when the environment or the client state is unknown; a miss throws no exception.
        return Task.FromResult(_retObj?.CompanyID);
    }

    public Task<BcClientStateMapping?> GetClientStateMapping(string clientstate, string? enviroment = null)
    {
        BcClientStateMapping? _retObj = null;

        string mappingEnviroment = enviroment ?? _enviromentName;

        if (_clientStateCompanyMappings.TryGetValue(mappingEnviroment, out var mappings))
            if (mappings.TryGetValue(clientstate, out var mapping))
                _retObj = mapping;

        _logger.LogInformation(
            "Retrieved clientstate mapping for clientstate {ClientState} in environment {Environment}: {@ClientStateMapping}",
            clientstate, mappingEnviroment, _retObj);

        return Task.FromResult(_retObj);
    }

    public Task<BcClientStateMapping?> GetHQClientStateMapping(string? environment = null)
    {
        BcClientStateMapping? _retObj = null;

        string mappingEnviroment = environment ?? _enviromentName;

        if (_clientStateCompanyMappings.TryGetValue(mappingEnviroment, out var mappings))
            _retObj = mappings
                .FirstOrDefault(x => x.Value.IsHQClientState)
                .Value;

        _logger.LogInformation(
            "Retrieved HQ clientstate mapping for environment {Environment}: {@HQClientStateMapping}",
            mappingEnviroment, _retObj);

        return Task.FromResult(_retObj);
    }

    public Task<IReadOnlyCollection<BcClientStateMappingReturnMarket>?> GetReturnMarketsForClientState(
        string clientstate, string? environment = null)
    {
        IReadOnlyCollection<BcClientStateMappingReturnMarket>? _retObj = null;

        var mappingEnvironment = environment ?? _enviromentName;

        if (_clientStateCompanyMappings.TryGetValue(mappingEnvironment, out var mappings))
            if (mappings.TryGetValue(clientstate, out var mapping))
                _retObj = mapping.ReturnMarkets;

        _logger.LogInformation(
            "Retrieved {Count} return markets for clientstate {ClientState} in environment {Environment}",
            _retObj?.Count, clientstate, mappingEnvironment);

        return Task.FromResult(_retObj);
    }

    public Task<string[]?> GetClientStatesByReturnMarket(string marketCode, string? environment = null)
    {
        List<string>? _retObj = null;

        var mappingEnvironment = environment ?? _enviromentName;

        // An unknown environment leaves the result null, while a known one with no matching market
        // gives an empty array.
        if (_clientStateCompanyMappings.TryGetValue(mappingEnvironment, out var mappings))
            _retObj = mappings
                .Where(x => x.Value.ReturnMarkets != null &&
                            x.Value.ReturnMarkets.Any(rm => rm.MarketCode == marketCode))
                .Select(x => x.Key)
                .ToList();

        _logger.LogInformation(
            "Retrieved {Count} clientstates for return market code {MarketCode} in environment {Environment}",
            _retObj?.Count, marketCode, mappingEnvironment);

        return Task.FromResult(_retObj?.ToArray());
    }

    private
        ReadOnlyDictionary<string, ReadOnlyDictionary<string, BcClientStateMapping>>
        GetClientStateMappings()
    {
        Dictionary<string, ReadOnlyDictionary<string, BcClientStateMapping>> returnDic =
            new Dictionary<string, ReadOnlyDictionary<string, BcClientStateMapping>>();

        // Only rows with Active = 1 are loaded; the Environment value is null-forgiven, so the
        // grouping assumes every active row has one.
        var rowsByEnvironment = SqlHelper.GetDataTableMsSql(@"SELECT [ID]
                                 ,[ClientState]
                                 ,[DatabaseName]
                                 ,[CompanyID]
                                 ,[SalesEntity]
                                 ,[IsHQClientState]
                                 ,[Environment]
                                 ,[KlaviyoSite]
                           FROM [DatahubConfig].[MappingSheet].[BcCompanyMapping]
                           WHERE [Active] = 1", ConnectionManager.GetDatahubConnection()).AsEnumerable()
            .GroupBy(row => row.Field<string>("Environment")!);

        foreach (var rowGroup in rowsByEnvironment)
        {
            _logger.LogInformation("Processing clientstate mappings for environment {Environment} with {Count} entries",
                rowGroup.Key, rowGroup.Count());
            Dictionary<string, BcClientStateMapping> environmentMappingsDic =
                new Dictionary<string, BcClientStateMapping>();

            foreach (var row in rowGroup)
            {
                // Each row triggers its own return-market query, so startup issues one extra
                // database call per active mapping.
                var clientstateMapping = new BcClientStateMapping(row.Field<string>("ClientState")!,
                    row.Field<string>("DatabaseName")!,
                    row.Field<string>("CompanyID")!, row.Field<string>("SalesEntity")!,
                    row.Field<bool>("IsHQClientState"),
                    row.Field<string>("Environment")!, row.Field<string>("KlaviyoSite"),
                    GetReturnMarketsForBcCompanyMapping(row.Field<int>("ID")));

                // Add throws on a repeated client state within one environment, which aborts the
                // whole load.
                environmentMappingsDic.Add(clientstateMapping.ClientState, clientstateMapping);
            }

            // Each environment's dictionary is wrapped read-only before it is stored, so callers
            // cannot add or remove entries through the cached maps.
            returnDic.Add(rowGroup.Key, environmentMappingsDic.AsReadOnly());
        }

        return returnDic.AsReadOnly();
    }

    private IReadOnlyCollection<BcClientStateMappingReturnMarket> GetReturnMarketsForBcCompanyMapping(
        int bcCompanyMappingId)
    {
        var query = @"SELECT [MarketName]
                                 ,[MarketCode]
                           FROM [DatahubConfig].[MappingSheet].[BcCompanyMappingReturnMarkets]
                           WHERE [BcCompanyMapping_ID] = @bcCompanyMappingId
                           AND [Active] = 1";

        var parameters = new List<SqlParameter>();
        parameters.Add(new SqlParameter("@bcCompanyMappingId", bcCompanyMappingId));

        var dataTable = SqlHelper.GetDataTableMsSql(query, ConnectionManager.GetDatahubConnection(), parameters);

        // Returns null rather than an empty list when no active markets exist, which is the case
        // the null checks in GetClientStatesByReturnMarket handle.
        if (dataTable.Rows.Count == 0)
            return null;

        List<BcClientStateMappingReturnMarket> result = new List<BcClientStateMappingReturnMarket>();

        foreach (DataRow row in dataTable.Rows)
        {
            var returnMarket = new BcClientStateMappingReturnMarket(
                row.Field<string>("MarketName")!,
                row.Field<string>("MarketCode")!);
            result.Add(returnMarket);
        }

        return result;
    }
}

/*
 * Immutable record of one active client-state row from the company mapping table, built once by
 * BcClientStateService and shared by all its lookups.
 */
namespace LorraBex.Models.Services.BcClientStateService;

public class BcClientStateMapping
{
    public readonly string ClientState;
    public readonly string DatabaseName;
    public readonly string CompanyID;
    public readonly string? SalesEntity;
    public readonly bool IsHQClientState;
    /// <summary>
    /// Holds the environment key under which the service files this mapping.
    /// </summary>
    public readonly string Environment;
    public readonly string KlaviyoSite;
    /// <summary>
    /// Null, not empty, when the row has no active return markets, so callers must check before
    /// enumerating.
    /// </summary>
    public readonly IReadOnlyCollection<BcClientStateMappingReturnMarket>? ReturnMarkets;

    public BcClientStateMapping(string clientState, string databaseName, string companyID,
        string? salesEntity, bool isHQClientState, string environment, string klaviyoSite,
        IReadOnlyCollection<BcClientStateMappingReturnMarket>? returnMarkets)
    {
        ClientState = clientState;
        DatabaseName = databaseName;
        CompanyID = companyID;
        SalesEntity = salesEntity;
        IsHQClientState = isHQClientState;
        Environment = environment;
        KlaviyoSite = klaviyoSite;
        ReturnMarkets = returnMarkets;
    }
};

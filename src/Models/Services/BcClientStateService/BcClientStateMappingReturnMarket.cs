/*
 * Name and code of one return market attached to a client-state mapping; both fields are set once.
 */
namespace LorraBex.Models.Services.BcClientStateService;

public class BcClientStateMappingReturnMarket
{
    public readonly string MarketName;
    public readonly string MarketCode;

    public BcClientStateMappingReturnMarket(string marketName, string marketCode)
    {
        MarketName = marketName;
        MarketCode = marketCode;
    }
}

/*
 * Reads client states from the Datahub mapping: a state's company id or its whole mapping, the HQ
 * mapping, a state's return markets, and the states that use a return market code. Each lookup
 * takes an optional environment.
 */
using LorraBex.Models.Services.BcClientStateService;

namespace LorraBex.Services;

public interface IBcClientStateService
{
    Task<string?> GetCompanyIdFromClientState(string clientstate, string? enviroment = null);
    Task<BcClientStateMapping?> GetClientStateMapping(string clientstate, string? enviroment = null);
    Task<BcClientStateMapping?> GetHQClientStateMapping(string? environment = null);
    Task<IReadOnlyCollection<BcClientStateMappingReturnMarket>?> GetReturnMarketsForClientState(
        string clientstate, string? environment = null);
    Task<string[]?> GetClientStatesByReturnMarket(string marketCode, string? environment = null);
}

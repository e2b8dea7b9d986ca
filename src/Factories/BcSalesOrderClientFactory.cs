/*
 * Builds a new sales order client on each call from an environment config made from the
 * client-state string, the shared token provider and a named HttpClient. Unlike the item factory,
 * it passes no logger.
 */
using LorraBex.Authentication;
using LorraBex.Clients;
using LorraBex.Configuration;
using System.Net.Http;

namespace LorraBex.Factories;

public sealed class BcSalesOrderClientFactory : IBcSalesOrderClientFactory
{
    private readonly IBcTokenProvider _tokenProvider;
    private readonly IHttpClientFactory _httpClientFactory;

    public BcSalesOrderClientFactory(
        IBcTokenProvider tokenProvider,
        IHttpClientFactory httpClientFactory)
    {
        _tokenProvider = tokenProvider;
        _httpClientFactory = httpClientFactory;
    }

    public IBcSalesOrderClient Create(string clientState)
    {
        BcEnvironmentConfig config = new(clientState);
        // The name selects the HttpClient configuration registered under it, kept apart from the
        // item client's.
        var httpClient = _httpClientFactory.CreateClient("BcSalesOrderClient");
        return new BcSalesOrderClient(config, _tokenProvider, httpClient);
    }
}

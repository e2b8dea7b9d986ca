/*
 * Builds a new item client on each call by turning the client-state string into an environment
 * config and taking a named HttpClient from the shared factory. It then passes both, with the
 * injected token provider and a typed logger, into the client.
 */
using LorraBex.Authentication;
using LorraBex.Clients;
using LorraBex.Configuration;
using Microsoft.Extensions.Logging;
using System.Net.Http;

namespace LorraBex.Factories;

public sealed class BcItemClientFactory : IBcItemClientFactory
{
    private readonly IBcTokenProvider _tokenProvider;
    private readonly ILoggerFactory _loggerFactory;
    private readonly IHttpClientFactory _httpClientFactory;

    public BcItemClientFactory(
        IBcTokenProvider tokenProvider,
        ILoggerFactory loggerFactory,
        IHttpClientFactory httpClientFactory)
    {
        _tokenProvider = tokenProvider;
        _loggerFactory = loggerFactory;
        _httpClientFactory = httpClientFactory;
    }

    public IBcItemClient Create(string clientState)
    {
        BcEnvironmentConfig config = new(clientState);
        // IHttpClientFactory applies whatever configuration is registered under this name. This
        // name differs from the sales order factory's, so the two clients can be configured
        // separately.
        var httpClient = _httpClientFactory.CreateClient("LorraBex.ItemClient");

        return new BcItemClient(
            config,
            _tokenProvider,
            _loggerFactory.CreateLogger<BcItemClient>(),
            httpClient);
    }
}

using System.Net.Http.Json;
using LorraBex.Authentication;
using LorraBex.Configuration;
using LorraBex.Models.Requests;
using LorraBex.Models.Responses;

namespace LorraBex.Clients;

/// <summary>
/// A dedicated sales order client.
/// Creates custom sales orders with their lines and finds sales orders by external document number.
/// The models carry System.Text.Json attributes, so they are written and read with System.Text.Json.
/// </summary>
internal sealed class BcSalesOrderClient : IBcSalesOrderClient
{
    private readonly BcEnvironmentConfig _config;
    private readonly IBcTokenProvider _tokenProvider;
    private readonly HttpClient _httpClient;

    internal BcSalesOrderClient(
        BcEnvironmentConfig config,
        IBcTokenProvider tokenProvider,
        HttpClient httpClient)
    {
        _config = config;
        _tokenProvider = tokenProvider;
        _httpClient = httpClient;
    }

    public Task<BcSalesOrderResponse> CreateCustomSalesOrderAsync(BcCustomSalesOrderRequest request, CancellationToken ct = default)
    {
        var url = $"{_config.BaseUrl}/api/pritelin/sales/v1.0/companies({_config.CompanyGuid})/customSalesOrders";

        return SendAsync<BcSalesOrderResponse>(HttpMethod.Post, url, JsonContent.Create(request), ct);
    }

    public async Task<List<BcSalesOrderResponse>> GetSalesOrdersByExternalDocumentNumberAsync(string externalDocumentNumber, CancellationToken ct = default)
    {
        // Quotes are doubled before escaping, as in the item queries.
        var url =
            $"{_config.BaseUrl}/api/v2.0/companies({_config.CompanyGuid})/salesOrders" +
            $"?$filter=externalDocumentNumber eq '{Uri.EscapeDataString(externalDocumentNumber.Replace("'", "''"))}'";

        var result = await SendAsync<BcSalesOrderCollectionResponse>(HttpMethod.Get, url, null, ct);
        return result.Value;
    }

    /// <summary>
    /// Shared send: a token from the provider per call, bearer auth, JSON accept header, and an
    /// exception on any non-success status.
    /// </summary>
    private async Task<T> SendAsync<T>(HttpMethod method, string url, HttpContent? content, CancellationToken ct)
    {
        var token = await _tokenProvider.GetTokenAsync(ct);

        using var request = new HttpRequestMessage(method, url) { Content = content };
        request.Headers.Authorization = new("Bearer", token.AccessToken
            ?? throw new InvalidOperationException("The Business Central token did not contain an access token."));
        request.Headers.Accept.ParseAdd("application/json");
        using var response = await _httpClient.SendAsync(request, ct);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<T>(ct)
            ?? throw new InvalidOperationException($"Null response from '{url}'");
    }
}

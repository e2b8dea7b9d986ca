using Newtonsoft.Json;

namespace LorraBex.Authentication;

/// <summary>
/// Gets Business Central tokens with the OAuth client-credentials flow, from the settings
/// BC_TOKEN_URL, BC_CLIENT_ID and BC_CLIENT_SECRET, and hands the same token out again until
/// shortly before it expires.
/// </summary>
public sealed class BcTokenProvider : IBcTokenProvider
{
    private const string Scope = "https://api.businesscentral.dynamics.com/.default";

    private readonly IHttpClientFactory _httpClientFactory;
    private readonly string _tokenUrl;
    private readonly string? _clientId;
    private readonly string? _clientSecret;

    private BcToken? _token;
    private DateTime _renewAtUtc;

    public BcTokenProvider(IHttpClientFactory httpClientFactory)
    {
        _httpClientFactory = httpClientFactory;
        _tokenUrl = Environment.GetEnvironmentVariable("BC_TOKEN_URL")
            ?? "https://login.microsoftonline.com/00000000-0000-0000-0000-000000000000/oauth2/v2.0/token";
        _clientId = Environment.GetEnvironmentVariable("BC_CLIENT_ID");
        _clientSecret = Environment.GetEnvironmentVariable("BC_CLIENT_SECRET");
    }

    public async Task<BcToken> GetTokenAsync(CancellationToken ct = default)
    {
        if (_token != null && DateTime.UtcNow < _renewAtUtc)
            return _token;

        var httpClient = _httpClientFactory.CreateClient("LorraBex.TokenProvider");
        using var form = new FormUrlEncodedContent(new Dictionary<string, string?>
        {
            ["grant_type"] = "client_credentials",
            ["client_id"] = _clientId,
            ["client_secret"] = _clientSecret,
            ["scope"] = Scope
        });
        using var response = await httpClient.PostAsync(_tokenUrl, form, ct);
        response.EnsureSuccessStatusCode();

        var token = JsonConvert.DeserializeObject<BcToken>(await response.Content.ReadAsStringAsync(ct))
            ?? throw new InvalidOperationException("Null response from the token endpoint.");

        // Renewed five minutes before it expires, so no request leaves with a token about to lapse.
        _renewAtUtc = DateTime.UtcNow.AddSeconds(token.ExpiresIn - 300);
        return _token = token;
    }
}

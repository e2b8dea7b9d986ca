using Newtonsoft.Json;

namespace LorraBex.Authentication;

/// <summary>
/// The OAuth token response; AccessToken stays null when the response has none.
/// </summary>
public sealed class BcToken
{
    [JsonProperty("access_token")] public string? AccessToken { get; set; }

    /// <summary>
    /// Lifetime in seconds from when the token was issued.
    /// </summary>
    [JsonProperty("expires_in")] public int ExpiresIn { get; set; }
}

/*
 * Supplies Business Central bearer tokens; BcTokenProvider hands out the same one again until
 * shortly before it expires.
 */
namespace LorraBex.Authentication;

public interface IBcTokenProvider
{
    Task<BcToken> GetTokenAsync(CancellationToken ct = default);
}

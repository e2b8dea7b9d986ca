/*
 * Checks that the token provider reuses its token and that a wrong secret fails, against the
 * server that the BcServer collection's fixture starts and configures.
 */
using LorraBex.Authentication;
using Microsoft.Extensions.DependencyInjection;

namespace LorraBex.Tests;

[Collection("BcServer")]
public class BcTokenProviderTests
{
    [Fact]
    public async Task GetsATokenAndHandsItOutAgainWhileItLasts()
    {
        using var services = BcServerFixture.NewServices();
        var provider = services.GetRequiredService<IBcTokenProvider>();

        var first = await provider.GetTokenAsync();
        var second = await provider.GetTokenAsync();

        Assert.False(string.IsNullOrEmpty(first.AccessToken));
        // The server hands out a new random token on every request, so equal tokens show that the
        // second one came from the provider's cache.
        Assert.Equal(first.AccessToken, second.AccessToken);
    }

    [Fact]
    public async Task AWrongSecretThrows()
    {
        var secret = Environment.GetEnvironmentVariable("BC_CLIENT_SECRET");
        // The secret is set before the container is built because the provider reads it in its
        // constructor. The server answers 401, which EnsureSuccessStatusCode turns into
        // HttpRequestException.
        Environment.SetEnvironmentVariable("BC_CLIENT_SECRET", "wrong-secret");
        try
        {
            using var services = BcServerFixture.NewServices();
            var provider = services.GetRequiredService<IBcTokenProvider>();
            await Assert.ThrowsAsync<HttpRequestException>(() => provider.GetTokenAsync());
        }
        finally
        {
            // The secret is restored in finally so that later tests of the collection still get
            // tokens.
            Environment.SetEnvironmentVariable("BC_CLIENT_SECRET", secret);
        }
    }
}

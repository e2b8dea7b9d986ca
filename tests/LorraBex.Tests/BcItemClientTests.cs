/*
 * Runs the item client against the BcServer app, which BcServerFixture feeds from data.json, for
 * the fixture's client state. Each test reads through a fresh client and checks the fields that
 * come back. The last tests cover lookups that find nothing or too much.
 */
using System.Net.Http.Json;
using LorraBex.Authentication;
using LorraBex.Clients;
using LorraBex.Configuration;
using LorraBex.Factories;
using Microsoft.Extensions.DependencyInjection;

namespace LorraBex.Tests;

/// <summary>
/// The BcServer collection shares one fixture, and so one server with its in-memory data, among its
/// test classes; xUnit does not run tests of one collection in parallel.
/// </summary>
[Collection("BcServer")]
public class BcItemClientTests(BcServerFixture fixture)
{
    /// <summary>
    /// Each access asks the factory for a new client.
    /// </summary>
    private IBcItemClient Client =>
        fixture.Services.GetRequiredService<IBcItemClientFactory>().Create(BcServerFixture.ClientState);

    [Fact]
    public async Task GetsPimItemWithTranslationsAndComments()
    {
        var item = await Client.GetPimItemAsync("1000");

        Assert.Equal("Oak dining chair", item.description);
        Assert.Equal("Chairs", item.pimCategory);
        Assert.Equal(4, item.minimumOrderQuantity);
        Assert.Equal(["DAN", "DEU"], item.pimItemTranslations!.Select(t => t.languageCode));
        Assert.Equal("Oil twice a year", Assert.Single(item.pimItemComments!).comment);
    }

    [Fact]
    public async Task PimItemsCompareByContent()
    {
        var first = await Client.GetPimItemAsync("1000");
        var second = await Client.GetPimItemAsync("1000");

        // Two separate reads compare equal and have the same hash, so BcPimItem equality goes by
        // content, not by reference.
        Assert.Equal(first, second);
        Assert.Equal(first.GetHashCode(), second.GetHashCode());
        Assert.NotEqual(first, second with { description = "Beech dining chair" });
    }

    [Fact]
    public async Task GetsItemByNumber()
    {
        var item = await Client.GetItemAsync("1000");

        Assert.Equal("Oak dining chair", item.displayName);
        Assert.Equal(42, item.inventory);
        Assert.Equal(799, item.unitPrice);
        Assert.Equal("PCS", item.baseUnitOfMeasure.code);
    }

    [Fact]
    public async Task LooksUpItemNumberByItemId()
    {
        Assert.Equal("1000", await Client.LookupItemNumberAsync("6b1f0c52-7d1e-4c8b-9a51-0f3b2a1c1001"));
    }

    [Fact]
    public async Task GetsItemReference()
    {
        var reference = await Client.GetItemReferenceAsync("3d8f1b20-6c4e-4f30-9b72-8e5d4c3b3001");

        Assert.Equal("5701234000017", reference.referenceNo);
        Assert.Equal("Bar Code", reference.referenceType);
        Assert.True(reference.primaryBarcode);
    }

    [Fact]
    public async Task GetsItemUnitOfMeasure()
    {
        var uom = await Client.GetItemUOMAsync("4e902c30-7d5f-4041-8c83-9f6e5d4c4002");

        Assert.Equal("PACK4", uom.code);
        Assert.Equal(4, uom.qtyPerUnitOfMeasure);
        Assert.Equal(27, uom.weight);
    }

    [Fact]
    public async Task GetsApportItemWithDetailsAndTheirInformation()
    {
        var item = await Client.GetApportItemAsync("5fa13d40-8e60-4152-9d94-a07f6e5d5001");

        Assert.Equal("1000", item.material);
        // The time is compared in UTC so that the check holds in any local time zone.
        Assert.Equal(new DateTime(2026, 10, 5, 8, 0, 0, DateTimeKind.Utc), item.systemCreatedAt.ToUniversalTime());
        var detail = Assert.Single(item.details);
        Assert.Equal("Single chair", detail.description);
        Assert.Equal(["EAN", "WEIGHT"], detail.detailInformation.Select(i => i.infoCode));
    }

    [Fact]
    public async Task FindsANumberHoldingAQuote()
    {
        // Both the item query and the PIM item query must find a number that holds a quote.
        Assert.Equal("O'Neil reading lamp", (await Client.GetItemAsync("O'Neil-200")).displayName);
        Assert.Equal("Lamps", (await Client.GetPimItemAsync("O'Neil-200")).pimCategory);
    }

    [Fact]
    public async Task NoMatchAndSeveralMatchesThrow()
    {
        // Two items under one number, posted to the stand-in.
        var token = await fixture.Services.GetRequiredService<IBcTokenProvider>().GetTokenAsync();
        var config = new BcEnvironmentConfig(BcServerFixture.ClientState);
        using var http = new HttpClient();
        http.DefaultRequestHeaders.Authorization = new("Bearer", token.AccessToken);
        // Two items with the number DUP-1 are posted straight to the server, outside the client.
        // Each gets its own id, and both stay in the shared data for the later tests of the
        // collection.
        for (var i = 0; i < 2; i++)
            (await http.PostAsJsonAsync($"{config.BaseUrl}/api/v2.0/companies({config.CompanyGuid})/items", new { number = "DUP-1" }))
                .EnsureSuccessStatusCode();

        // GetItemAsync throws InvalidOperationException both when no item has the number and when
        // several do.
        await Assert.ThrowsAsync<InvalidOperationException>(() => Client.GetItemAsync("NO-SUCH-ITEM"));
        await Assert.ThrowsAsync<InvalidOperationException>(() => Client.GetItemAsync("DUP-1"));
        await Assert.ThrowsAsync<InvalidOperationException>(() => Client.GetPimItemAsync("NO-SUCH-ITEM"));
    }

    [Fact]
    public async Task AnIdTheDataLacksThrows()
    {
        // The server answers 404 for an id it lacks. That reaches the caller as
        // HttpRequestException, not as the InvalidOperationException of a failed number lookup.
        await Assert.ThrowsAsync<HttpRequestException>(() => Client.GetItemReferenceAsync("00000000-0000-0000-0000-000000000001"));
    }
}

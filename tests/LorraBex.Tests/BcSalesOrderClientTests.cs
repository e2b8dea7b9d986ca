/*
 * Creates an order through the custom sales orders route and finds it again through the
 * salesOrders filter. The BcServer app stores custom sales orders in its salesOrders set, so both
 * calls see the same order.
 */
using LorraBex.Clients;
using LorraBex.Factories;
using LorraBex.Models.Requests;
using Microsoft.Extensions.DependencyInjection;

namespace LorraBex.Tests;

[Collection("BcServer")]
public class BcSalesOrderClientTests(BcServerFixture fixture)
{
    private IBcSalesOrderClient Client =>
        fixture.Services.GetRequiredService<IBcSalesOrderClientFactory>().Create(BcServerFixture.ClientState);

    [Fact]
    public async Task CreatesAnOrderWithLinesAndFindsItByItsExternalDocumentNumber()
    {
        var request = new BcCustomSalesOrderRequest
        {
            CustomerNumber = "C-100",
            ExternalDocumentNumber = "MP-7001",
            OrderDate = "2026-12-13",
            CurrencyCode = "DKK",
            Lines =
            [
                new() { LineType = "Item", LineObjectNumber = "1000", Description = "Oak dining chair", Quantity = 2, UnitPrice = 799 },
                new() { LineType = "Charge (Item)", LineObjectNumber = "FREIGHT", Description = "Freight", Quantity = 1, UnitPrice = 49 }
            ]
        };

        var created = await Client.CreateCustomSalesOrderAsync(request);

        // The request sets neither id nor number, so both must come back from the server.
        Assert.False(string.IsNullOrEmpty(created.Id));
        Assert.False(string.IsNullOrEmpty(created.Number));
        Assert.Equal("MP-7001", created.ExternalDocumentNumber);
        // Exactly one order carries MP-7001, and it is the one just created.
        var found = Assert.Single(await Client.GetSalesOrdersByExternalDocumentNumberAsync("MP-7001"));
        Assert.Equal(created.Id, found.Id);
        Assert.Equal(created.Number, found.Number);
    }

    [Fact]
    public async Task ANumberNoOrderHasFindsNone()
    {
        // A number that no order has gives an empty list, not null or an exception.
        Assert.Empty(await Client.GetSalesOrdersByExternalDocumentNumberAsync("MP-NONE"));
    }
}

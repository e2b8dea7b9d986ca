/*
 * Creates custom sales orders with their lines in one company, and lists that company's sales
 * orders by external document number.
 */
using LorraBex.Models.Requests;
using LorraBex.Models.Responses;

namespace LorraBex.Clients;

public interface IBcSalesOrderClient
{
    Task<BcSalesOrderResponse> CreateCustomSalesOrderAsync(BcCustomSalesOrderRequest request, CancellationToken ct = default);
    Task<List<BcSalesOrderResponse>> GetSalesOrdersByExternalDocumentNumberAsync(string externalDocumentNumber, CancellationToken ct = default);
}

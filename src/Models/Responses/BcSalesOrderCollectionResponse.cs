using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace LorraBex.Models.Responses;

/// <summary>
/// Represents the response for retrieving BC sales orders
/// </summary>
public sealed class BcSalesOrderCollectionResponse
{
    /// <summary>
    /// Gets the list of sales orders returned from BC
    /// </summary>
    [JsonPropertyName("value")]
    public List<BcSalesOrderResponse> Value { get; set; } = new();
}

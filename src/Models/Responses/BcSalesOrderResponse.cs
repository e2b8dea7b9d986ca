using System.Text.Json.Serialization;

namespace LorraBex.Models.Responses;

/// <summary>
/// Represents a BC sales order
/// </summary>
public sealed class BcSalesOrderResponse
{
    /// <summary>
    /// Gets the BC sales order system identifier
    /// </summary>
    [JsonPropertyName("id")]
    public string Id { get; set; }

    /// <summary>
    /// Gets the BC sales order number
    /// </summary>
    [JsonPropertyName("number")]
    public string Number { get; set; }

    /// <summary>
    /// Gets the marketplace sales order number stored on the BC sales order
    /// </summary>
    [JsonPropertyName("externalDocumentNumber")]
    public string ExternalDocumentNumber { get; set; }
}

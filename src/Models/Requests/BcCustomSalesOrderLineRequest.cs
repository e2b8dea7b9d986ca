using System.Text.Json.Serialization;

namespace LorraBex.Models.Requests;

/// <summary>
/// Represents a BC custom sales order line payload
/// </summary>
public sealed class BcCustomSalesOrderLineRequest
{
    /// <summary>
    /// Gets the BC sales line type
    /// </summary>
    [JsonPropertyName("lineType")]
    public string LineType { get; set; } = string.Empty;

    /// <summary>
    /// Gets the BC item number for item lines, or the BC charge code for charge lines
    /// </summary>
    [JsonPropertyName("lineObjectNumber")]
    public string LineObjectNumber { get; set; } = string.Empty;

    /// <summary>
    /// Gets the BC sales line description
    /// </summary>
    [JsonPropertyName("description")]
    public string Description { get; set; }

    /// <summary>
    /// Gets the BC sales line quantity
    /// </summary>
    [JsonPropertyName("quantity")]
    public decimal Quantity { get; set; }

    /// <summary>
    /// Gets the BC sales line currency code
    /// </summary>
    [JsonPropertyName("currencyCode")]
    public string CurrencyCode { get; set; } = string.Empty;

    /// <summary>
    /// Gets the BC sales line unit price excluding VAT
    /// </summary>
    [JsonPropertyName("unitPrice")]
    public decimal UnitPrice { get; set; }

    /// <summary>
    /// Gets the BC sales line discount amount
    /// </summary>
    [JsonPropertyName("lineDiscountValue")]
    public decimal LineDiscountValue { get; set; }

    /// <summary>
    /// Gets the BC sales line amount excluding VAT
    /// </summary>
    [JsonPropertyName("amount")]
    public decimal Amount { get; set; }

    /// <summary>
    /// Gets the BC sales line amount including VAT
    /// </summary>
    [JsonPropertyName("amountIncludingVAT")]
    public decimal AmountIncludingVat { get; set; }
}

using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace LorraBex.Models.Requests;

/// <summary>
/// Represents a BC custom sales order creation request
/// </summary>
public sealed class BcCustomSalesOrderRequest
{
    /// <summary>
    /// Gets the BC sales order number
    /// </summary>
    [JsonPropertyName("number")]
    public string Number { get; set; } = string.Empty;

    /// <summary>
    /// Gets the BC customer number for the shipping customer
    /// </summary>
    [JsonPropertyName("customerNumber")]
    public string CustomerNumber { get; set; } = string.Empty;

    /// <summary>
    /// Gets the BC customer number for the billing customer
    /// </summary>
    [JsonPropertyName("billToCustomerNumber")]
    public string BillToCustomerNumber { get; set; } = string.Empty;

    /// <summary>
    /// Gets the marketplace sales order number or other external reference
    /// </summary>
    [JsonPropertyName("externalDocumentNumber")]
    public string ExternalDocumentNumber { get; set; } = string.Empty;

    /// <summary>
    /// Gets the sales order date
    /// </summary>
    [JsonPropertyName("orderDate")]
    public string OrderDate { get; set; } = string.Empty;

    /// <summary>
    /// Gets the sales order currency code
    /// </summary>
    [JsonPropertyName("currencyCode")]
    public string CurrencyCode { get; set; } = string.Empty;

    /// <summary>
    /// Gets the broker source for the sales order
    /// </summary>
    [JsonPropertyName("orderBroker")]
    public string OrderBroker { get; set; } = "Marketplace";

    /// <summary>
    /// Gets the BC order type code
    /// </summary>
    [JsonPropertyName("orderType")]
    public string OrderType { get; set; } = "0";

    /// <summary>
    /// Gets the confirmation by release value expected by the BC integration
    /// </summary>
    [JsonPropertyName("useConfByRelease")]
    public string UseConfirmationByRelease { get; set; } = "CheckCustomerCard";

    /// <summary>
    /// Gets the external shipping customer name
    /// </summary>
    [JsonPropertyName("shipToName")]
    public string ShipToName { get; set; }

    /// <summary>
    /// Gets the external shipping contact name
    /// </summary>
    [JsonPropertyName("shipToContact")]
    public string ShipToContact { get; set; }

    /// <summary>
    /// Gets the external shipping first address line
    /// </summary>
    [JsonPropertyName("shipToAddressLine1")]
    public string ShipToAddressLine1 { get; set; }

    /// <summary>
    /// Gets the external shipping second address line
    /// </summary>
    [JsonPropertyName("shipToAddressLine2")]
    public string ShipToAddressLine2 { get; set; }

    /// <summary>
    /// Gets the external shipping city
    /// </summary>
    [JsonPropertyName("shipToCity")]
    public string ShipToCity { get; set; }

    /// <summary>
    /// Gets the external shipping country or region code
    /// </summary>
    [JsonPropertyName("shipToCountry")]
    public string ShipToCountry { get; set; }

    /// <summary>
    /// Gets the external shipping state or county
    /// </summary>
    [JsonPropertyName("shipToState")]
    public string ShipToState { get; set; }

    /// <summary>
    /// Gets the external shipping post code
    /// </summary>
    [JsonPropertyName("shipToPostCode")]
    public string ShipToPostCode { get; set; }

    /// <summary>
    /// Gets the external shipping phone number
    /// </summary>
    [JsonPropertyName("shipToPhoneNo")]
    public string ShipToPhoneNumber { get; set; }

    /// <summary>
    /// Gets the external shipping email address
    /// </summary>
    [JsonPropertyName("shipToEmail")]
    public string ShipToEmail { get; set; }

    /// <summary>
    /// Gets the BC payment method code
    /// </summary>
    [JsonPropertyName("paymentMethodCode")]
    public string PaymentMethodCode { get; set; }

    /// <summary>
    /// Gets the BC shipping agent code
    /// </summary>
    [JsonPropertyName("shippingAgentCode")]
    public string ShippingAgentCode { get; set; }

    /// <summary>
    /// Gets the BC shipping agent service code
    /// </summary>
    [JsonPropertyName("shippingAgentServiceCode")]
    public string ShippingAgentServiceCode { get; set; }

    /// <summary>
    /// Gets the BC order remark
    /// </summary>
    [JsonPropertyName("orderRemark")]
    public string OrderRemark { get; set; }

    /// <summary>
    /// Gets the sales order lines
    /// </summary>
    [JsonPropertyName("customSalesOrderLines")]
    public List<BcCustomSalesOrderLineRequest> Lines { get; set; } = new();
}

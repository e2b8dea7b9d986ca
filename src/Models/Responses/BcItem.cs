/*
 * Deserialization target for one item entry from an OData item list, bound by Newtonsoft.Json
 * through the lowercase property names.
 */
using Newtonsoft.Json;

namespace LorraBex.Models.Responses;

[JsonObject("Value")]
public record BcItem
{
    public string id { get; set; }

    public string number { get; set; }

    public string displayName { get; set; }

    public string type { get; set; }

    public string itemCategoryId { get; set; }

    public string itemCategoryCode { get; set; }

    public bool blocked { get; set; }

    public string baseUnitOfMeasureId { get; set; }

    public string gtin { get; set; }

    public double inventory { get; set; }

    /// <summary>
    /// Nullable, so a missing or null price stays null instead of becoming zero, unlike unitCost
    /// and inventory.
    /// </summary>
    public double? unitPrice { get; set; }

    public bool priceIncludesTax { get; set; }

    public double unitCost { get; set; }

    public string taxGroupId { get; set; }

    public string taxGroupCode { get; set; }

    public DateTime lastModifiedDateTime { get; set; }

    public BaseUnitOfMeasure baseUnitOfMeasure { get; set; }
}

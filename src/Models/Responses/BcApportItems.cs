/*
 * Deserialization targets for a paged OData response of items, where each item carries nested
 * detail rows, their information entries and attribute values. Newtonsoft.Json maps the JSON names
 * that begin with "@odata." through JsonProperty attributes, and the lowercase properties bind by
 * their own names. The root holds the item list, and its next-link value, when present, points to
 * the next page, so a caller reads pages until it is null.
 */
using Newtonsoft.Json;

namespace LorraBex.Models.Responses;

[JsonObject("Root")]
public sealed class BcApportItems
{
    [JsonProperty("@odata.context")] public string? OdataContext { get; set; }

    /// <summary>
    /// Null or absent on the last page; otherwise it holds the address to request for the following
    /// page.
    /// </summary>
    [JsonProperty("@odata.nextLink")] public string? OdataNextLink { get; set; }

    /// <summary>
    /// Starts as an empty list, so a root without a value array still has a usable collection.
    /// </summary>
    public List<BcApportItem> value { get; set; } = new List<BcApportItem>();
}

[JsonObject("Value")]
public sealed class BcApportItem
{
    [JsonProperty("@odata.etag")] public string? OdataEtag { get; set; }

    public string? id { get; set; }

    public DateTime systemCreatedAt { get; set; }

    public string material { get; set; }

    public string desc1 { get; set; }

    public string? desc2 { get; set; }

    public string? materialGroup { get; set; }

    public double costPrice { get; set; }

    public string baseUom { get; set; }

    public int uomType { get; set; }

    public int state { get; set; }

    public string supplier { get; set; }

    public string? supplierMaterial { get; set; }

    public bool bestBeforeDate { get; set; }

    public bool batch { get; set; }

    public bool serial { get; set; }

    public bool hazardous { get; set; }

    public bool buyToOrder { get; set; }

    public bool manufacturing { get; set; }

    public bool packaging { get; set; }

    public int bestBeforeLength { get; set; }

    public string? hazardousCode { get; set; }

    public string? abcGroup { get; set; }

    /// <summary>
    /// Not initialised, so this stays null when the response omits the array.
    /// </summary>
    public List<BcApportDetail> details { get; set; }

    /// <summary>
    /// Also not initialised, so it stays null when the response omits attributes.
    /// </summary>
    public List<BcApportAttribute> attributes { get; set; }
}

public sealed class BcApportDetail
{
    [JsonProperty("@odata.etag")] public string? OdataEtag { get; set; }

    public string? id { get; set; }

    public string? material { get; set; }

    public string unitCode { get; set; }

    public string description { get; set; }

    public List<BcApportDetailInformation> detailInformation { get; set; }
}

public sealed class BcApportDetailInformation
{
    [JsonProperty("@odata.etag")] public string? OdataEtag { get; set; }

    public string? id { get; set; }

    public string infoCode { get; set; }

    public string value { get; set; }
}

public sealed class BcApportAttribute
{
    [JsonProperty("@odata.etag")] public string? OdataEtag { get; set; }

    public string attribute { get; set; }

    public int attributeId { get; set; }

    public string? value { get; set; }

    public string? unitOfMeasure { get; set; }
}

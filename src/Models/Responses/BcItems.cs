/*
 * Root of an item list response; value starts empty when the array is absent.
 */
using Newtonsoft.Json;

namespace LorraBex.Models.Responses;

[JsonObject("Root")]
public class BcItems
{
    [JsonProperty("@odata.context")] public string? OdataContext { get; set; }

    public List<BcItem> value { get; set; } = new List<BcItem>();
}

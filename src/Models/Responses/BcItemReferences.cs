/*
 * OData page of item references. The value list defaults to empty, and a non-null odatanextLink
 * holds the next page's address.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace LorraBex.Models.Responses;

[JsonObject("Root")]
public record BcItemReferences
{
    [JsonProperty("@odata.context")]
    public string odatacontext { get; set; }
    public List<BcItemReference> value { get; set; } = [];
    [JsonProperty("@odata.nextLink")]
    public string odatanextLink { get; set; }
}

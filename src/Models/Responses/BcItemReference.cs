/*
 * Newtonsoft shape of one item reference entry. The lowercase property names are used as the JSON
 * member names, and the starting and ending dates stay unparsed strings.
 */
using Newtonsoft.Json;

namespace LorraBex.Models.Responses;

[JsonObject("Value")]
public record BcItemReference
{
    public string id { get; set; }
    public string itemNo { get; set; }
    public string unitOfMeasure { get; set; }
    public string referenceType { get; set; }
    public string referenceTypeNo { get; set; }
    public string referenceNo { get; set; }
    public string description { get; set; }
    public string startingDate { get; set; }
    public string endingDate { get; set; }
    public bool primaryBarcode { get; set; }
}

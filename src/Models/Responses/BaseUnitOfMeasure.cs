/*
 * Holds the unit-of-measure block that is nested in each BcItem response.
 */
namespace LorraBex.Models.Responses;

public class BaseUnitOfMeasure
{
    public string code { get; set; }
    public string displayName { get; set; }
    public object symbol { get; set; }
    public object unitConversion { get; set; }
}

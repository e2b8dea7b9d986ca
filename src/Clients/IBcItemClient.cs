/*
 * Reads item data of one Business Central company: an item or PIM item by item number, an item
 * number by item id, and an item reference, unit of measure or apport item by its id.
 */
using LorraBex.Models.Responses;

namespace LorraBex.Clients;

public interface IBcItemClient
{
    Task<BcPimItem> GetPimItemAsync(string itemNumber, CancellationToken ct = default);
    Task<BcItem> GetItemAsync(string itemnumber, CancellationToken ct = default);
    Task<string> LookupItemNumberAsync(string bcItemGuid, CancellationToken ct = default);
    Task<BcItemReference> GetItemReferenceAsync(string bcItemRefGUID, CancellationToken ct = default);
    Task<BcItemUOM> GetItemUOMAsync(string bcItemUOMGuid, CancellationToken ct = default);
    Task<BcApportItem> GetApportItemAsync(string bcItemGuid, CancellationToken ct = default);
}

/*
 * Holds the shapes that JSON responses from an OData service are read into with Newtonsoft.Json.
 * Two page types each wrap a list of rows in "value", together with the "@odata.context" and
 * "@odata.nextLink" metadata: one page holds units of measure per item and the other holds PIM
 * items. A PIM item is a record whose equality is written by hand. It compares all its scalar
 * fields plus its nested translations and comments, and treats a missing list as an empty one. Its
 * hash is kept consistent with that rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace LorraBex.Models.Responses
{

    [JsonObject("Root")]
    public class BcItemUOMcollection
    {
        [JsonProperty("@odata.context")]
        public string? odatacontext { get; set; }
        /// <summary>
        /// Under the OData convention this carries the URL of the following page when results are
        /// split, and it stays null on the last page, where the member is absent.
        /// </summary>
        [JsonProperty("@odata.nextLink")]
        public string? odatanextLink { get; set; }
        /// <summary>
        /// Starts as an empty list, so a response with no "value" member gives zero rows rather
        /// than null.
        /// </summary>
        public List<BcItemUOM> value { get; set; } = [];
    }

    [JsonObject("Value")]
    public class BcItemUOM
    {
        [JsonProperty("@odata.etag")]
        public string? odataetag { get; set; }
        public string? id { get; set; }
        public string? itemNo { get; set; }
        public string? code { get; set; }
        /// <summary>
        /// Numeric members missing from the JSON keep the double default of 0.
        /// </summary>
        public double qtyPerUnitOfMeasure { get; set; }
        public double length { get; set; }
        public double width { get; set; }
        public double height { get; set; }
        public double cubage { get; set; }
        public double weight { get; set; }
        public string? packagingInformation { get; set; }
    }
    [JsonObject("root")]
    public class BcPimItems
    {
        [JsonProperty("@odata.context")]
        public string? OdataContext { get; set; }
        [JsonProperty("@odata.nextLink")]
        public string? odatanextLink { get; set; }
        /// <summary>
        /// Has the same empty-list default as the unit-of-measure page, so a page without "value"
        /// yields zero items.
        /// </summary>
        public List<BcPimItem> value { get; set; } = [];
    }
    [JsonObject("value")]
    public record BcPimItem
    {
        public string? id { get; set; }
        public string? itemNo { get; set; }
        public string? description { get; set; }
        public string? description2 { get; set; }
        public string? pimICItemNo { get; set; }
        public string? productLifeCycleCode { get; set; }
        public string? baseUnitOfMeasure { get; set; }
        public string? tariffNo { get; set; }
        public string? tariffDescription { get; set; }
        public string? preventNegativeInventory { get; set; }
        public string? stockoutWarning { get; set; }
        public string? categoryManager { get; set; }
        public string? pimId { get; set; }
        public string? pimMainGroup { get; set; }
        public string? pimCategory { get; set; }
        public string? pimFamily { get; set; }
        public bool salesBlocked { get; set; }
        public bool purchasingBlocked { get; set; }
        public bool blocked { get; set; }
        public string? countryOfOrigin { get; set; }
        public string? vendorNo { get; set; }
        public string? reorderingPolicy { get; set; }
        public string? vendorItemNo { get; set; }
        public double minimumOrderQuantity { get; set; }
        public double orderMultiple { get; set; }
        public string? leadTimeCalculation { get; set; }
        public string? fSCCertificateCode { get; set; }
        public string? fSCCertificate { get; set; }
        public string? assemblyPolicy { get; set; }
        public int assemblyPolicyInt { get; set; }
        public string? planner { get; set; }
        public string? purchasingCode { get; set; }
        public string? replenishmentSystem { get; set; }
        public string? salesPriceFamily { get; set; }
        public string? b2bPriceCalculation { get; set; }
        public string? substitutionComment { get; set; }
        /// <summary>
        /// Null when the JSON omits the list; Equals and GetHashCode both treat that the same as an
        /// empty list.
        /// </summary>
        public List<PimItemTranslation>? pimItemTranslations { get; set; }
        public List<PimItemComment>? pimItemComments { get; set; }

        /// <summary>
        /// Replaces the record's generated equality, and the record's == and != operators go
        /// through this method. The two double fields use double.Equals, under which two NaN values
        /// count as equal, unlike ==.
        /// </summary>
        public virtual bool Equals(BcPimItem? other)
        {
            if (other is null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Every scalar field is compared by value. A null list is treated as empty, so null and
            // an empty list compare equal; lists are compared element by element in order, using
            // the record equality of each translation or comment.
            return id == other.id && itemNo == other.itemNo && description == other.description
                && description2 == other.description2 && pimICItemNo == other.pimICItemNo
                && productLifeCycleCode == other.productLifeCycleCode && baseUnitOfMeasure == other.baseUnitOfMeasure
                && tariffNo == other.tariffNo && tariffDescription == other.tariffDescription
                && preventNegativeInventory == other.preventNegativeInventory && stockoutWarning == other.stockoutWarning
                && categoryManager == other.categoryManager && pimId == other.pimId && pimMainGroup == other.pimMainGroup
                && pimCategory == other.pimCategory && pimFamily == other.pimFamily && salesBlocked == other.salesBlocked
                && purchasingBlocked == other.purchasingBlocked && blocked == other.blocked
                && countryOfOrigin == other.countryOfOrigin && vendorNo == other.vendorNo
                && reorderingPolicy == other.reorderingPolicy && vendorItemNo == other.vendorItemNo
                && minimumOrderQuantity.Equals(other.minimumOrderQuantity) && orderMultiple.Equals(other.orderMultiple)
                && leadTimeCalculation == other.leadTimeCalculation && fSCCertificateCode == other.fSCCertificateCode
                && fSCCertificate == other.fSCCertificate && assemblyPolicy == other.assemblyPolicy
                && assemblyPolicyInt == other.assemblyPolicyInt && planner == other.planner
                && purchasingCode == other.purchasingCode && replenishmentSystem == other.replenishmentSystem
                && salesPriceFamily == other.salesPriceFamily && b2bPriceCalculation == other.b2bPriceCalculation
                && substitutionComment == other.substitutionComment
                && (pimItemTranslations ?? new List<PimItemTranslation>()).SequenceEqual(other.pimItemTranslations ?? new List<PimItemTranslation>())
                && (pimItemComments ?? new List<PimItemComment>()).SequenceEqual(other.pimItemComments ?? new List<PimItemComment>());
        }

        public override int GetHashCode()
        {
            // The item's id and number are among the fields that Equals compares, so equal items
            // start from the same hash.
            int hash = HashCode.Combine(id, itemNo);
            // A null list adds nothing to the hash, exactly like an empty one. So an item with
            // null translations and one with an empty list, which Equals calls equal, get the same
            // hash.
            if (pimItemTranslations != null)
            {
                // Folding elements in one at a time makes the hash depend on order, matching
                // SequenceEqual. For example, translations [A, B] and [B, A] are unequal and will
                // usually hash differently. Each element contributes its generated record hash.
                foreach (var translation in pimItemTranslations)
                    hash = HashCode.Combine(hash, translation);
            }
            if (pimItemComments != null)
            {
                foreach (var comment in pimItemComments)
                    hash = HashCode.Combine(hash, comment);
            }
            // Only id, itemNo and the two lists feed the hash, so items that differ in other
            // fields can collide. That is allowed, since only equal items must share a hash.
            return hash;
        }
    }

    /// <summary>
    /// As a record, it gets value equality over all five members, which SequenceEqual and
    /// HashCode.Combine rely on when items are compared.
    /// </summary>
    [JsonObject("pimItemTranslation")]
    public record PimItemTranslation
    {
        public string? id { get; set; }
        public string? itemNo { get; set; }
        public string? languageCode { get; set; }
        public string? description { get; set; }
        public string? description2 { get; set; }
    }

    /// <summary>
    /// Its generated value equality compares lineNo as a number and date as plain text, so the same
    /// day written in two formats makes two comments unequal.
    /// </summary>
    [JsonObject("pimItemComment")]
    public record PimItemComment
    {
        public string? id { get; set; }
        public string? no { get; set; }
        public int lineNo { get; set; }
        public string? date { get; set; }
        public string? colgCommentCode { get; set; }
        public string? code { get; set; }
        public string? comment { get; set; }
    }

}

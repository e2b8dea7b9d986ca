/*
 * Declares five sealed positional records with one identical shape, each carrying the fields of
 * one received notification. As records, instances of one type with equal fields compare equal.
 * Instances of different types never do, so the types stay distinct.
 */
using System;

namespace LorraBex.Events
{
    /// <summary>
    /// Each parameter becomes an init-only property of the same name, fixed once the record is
    /// built.
    /// </summary>
    public sealed record PimItemReferencesReceived(string SubscriptionId, string ClientState, string Resource, string ChangeType, DateTime ExpirationDateTime, DateTime LastModifiedDateTime);

    public sealed record PimItemUnitOfMeasuresReceived(string SubscriptionId, string ClientState, string Resource, string ChangeType, DateTime ExpirationDateTime, DateTime LastModifiedDateTime);

    public sealed record OrderEntityWebhookReceived(string SubscriptionId, string ClientState, string Resource, string ChangeType, DateTime ExpirationDateTime, DateTime LastModifiedDateTime);

    public sealed record InvoiceWebhookReceived(string SubscriptionId, string ClientState, string Resource, string ChangeType, DateTime ExpirationDateTime, DateTime LastModifiedDateTime);

    public sealed record CustomerEntityWebhookReceived(string SubscriptionId, string ClientState, string Resource, string ChangeType, DateTime ExpirationDateTime, DateTime LastModifiedDateTime);
}

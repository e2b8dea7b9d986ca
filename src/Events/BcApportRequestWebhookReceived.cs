/*
 * Immutable record holding one webhook notification's subscription, resource, change and time
 * fields.
 */
namespace LorraBex.Events;
public sealed record BcApportRequestWebhookReceived(
    string SubscriptionId,
    string ClientState,
    string Resource,
    string ChangeType,
    DateTime ExpirationDateTime,
    DateTime LastModifiedDateTime);

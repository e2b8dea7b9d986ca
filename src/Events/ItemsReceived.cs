/*
 * Positional record carrying one subscription change event; ProductNumber may be omitted and then
 * stays null.
 */
using System;

namespace LorraBex.Events;

public sealed record ItemsReceived(
    string SubscriptionId,
    string ClientState,
    string Resource,
    string ChangeType,
    DateTime ExpirationDateTime,
    DateTime LastModifiedDateTime,
    string ProductNumber = null);

/*
 * Immutable record linking a SKU and client state to a sync run.
 */
namespace LorraBex.Events;

public sealed record BcItemAvailabilityChanged(
    string Sku,
    string ClientState,
    Guid SyncRunId,
    DateTime DetectedAtUtc);

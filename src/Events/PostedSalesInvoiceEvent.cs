namespace LorraBex.Events;

/*
 * Contains information about the posted sales invoice:
 * client state
 * salesorderNumber
 * salesInvoiceNumber
 * order source
 *
 */
public sealed record PostedSalesInvoiceEvent(
    string ClientState,
    string SalesOrdernumber,
    string SalesInvoiceNumber,
    string OrderSource
);

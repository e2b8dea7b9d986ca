/*
 * Builds a sales order client for the company that a client state names.
 */
using LorraBex.Clients;

namespace LorraBex.Factories;

public interface IBcSalesOrderClientFactory
{
    IBcSalesOrderClient Create(string clientState);
}

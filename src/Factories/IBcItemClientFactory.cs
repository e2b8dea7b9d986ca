/*
 * Builds an item client for the company that a client state names.
 */
using LorraBex.Clients;

namespace LorraBex.Factories;

public interface IBcItemClientFactory
{
    IBcItemClient Create(string clientState);
}

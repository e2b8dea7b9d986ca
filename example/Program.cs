// The README's example: a host that prints a client state's company id from the Datahub mapping and
// one item read from Business Central. Usage: dotnet run --project example -- <clientState> <itemNumber>
using LorraBex.DependencyInjection;
using LorraBex.Factories;
using LorraBex.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

var (clientState, itemNumber) = (args[0], args[1]);

var builder = Host.CreateApplicationBuilder();
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.Services.AddBcClients();
builder.Services.AddSingleton<IBcClientStateService, BcClientStateService>();
using var host = builder.Build();

var companyId = await host.Services.GetRequiredService<IBcClientStateService>().GetCompanyIdFromClientState(clientState);
Console.WriteLine($"Company id of {clientState}: {companyId}");

var item = await host.Services.GetRequiredService<IBcItemClientFactory>().Create(clientState).GetItemAsync(itemNumber);
Console.WriteLine($"Item {item.number}: {item.displayName}, inventory {item.inventory}");

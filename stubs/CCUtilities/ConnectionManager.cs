// Stand-in for the outside CCUtilities library's ConnectionManager: the Datahub connection string
// comes from the setting DATAHUB_CONNECTION.
namespace CCUtilities.Helpers;

public static class ConnectionManager
{
    public static string GetDatahubConnection() =>
        Environment.GetEnvironmentVariable("DATAHUB_CONNECTION")
        ?? throw new InvalidOperationException("The setting DATAHUB_CONNECTION is not set.");
}

// Stand-in for the outside CCUtilities library's SqlHelper. SQL Server cannot be had here, so the given
// T-SQL goes to PostgreSQL through Npgsql, with only the [name] quoting turned into "name".
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Npgsql;

namespace CCUtilities.Helpers;

public static class SqlHelper
{
    public static DataTable GetDataTableMsSql(string query, string connection, List<SqlParameter>? parameters = null)
    {
        using var npgsqlConnection = new NpgsqlConnection(connection);
        npgsqlConnection.Open();
        using var command = new NpgsqlCommand(Regex.Replace(query, @"\[([^\]]+)\]", "\"$1\""), npgsqlConnection);
        foreach (var parameter in parameters ?? [])
            command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value);

        using var reader = command.ExecuteReader();
        var table = new DataTable();
        table.Load(reader);
        return table;
    }
}

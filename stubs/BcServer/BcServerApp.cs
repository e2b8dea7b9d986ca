// Stand-in for the sign-in service's token endpoint and for the Business Central API, which cannot be
// had here. Bind it to 127.0.0.1 with --urls; it issues tokens to the client of its settings
// BC_CLIENT_ID and BC_CLIENT_SECRET, and serves the entity sets of the JSON file named by --data:
// {"<companyId>": {"<entitySet>": [ {...}, ... ], ...}, ...}.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace BcServer;

public static class BcServerApp
{
    public static void Main(string[] args) => Build(args).Run();

    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        var clientId = builder.Configuration["BC_CLIENT_ID"] ?? throw new InvalidOperationException("BC_CLIENT_ID is not set.");
        var clientSecret = builder.Configuration["BC_CLIENT_SECRET"] ?? throw new InvalidOperationException("BC_CLIENT_SECRET is not set.");
        var companies = JsonNode.Parse(File.ReadAllText(builder.Configuration["data"]
            ?? throw new InvalidOperationException("Name the data file with --data.")))!.AsObject();
        var issuedTokens = new ConcurrentDictionary<string, DateTime>();
        var app = builder.Build();

        app.MapPost("/{tenant}/oauth2/v2.0/token", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            if (form["grant_type"] != "client_credentials" || form["client_id"] != clientId || form["client_secret"] != clientSecret)
                return Results.Json(new { error = "invalid_client" }, statusCode: 401);

            // The token is a random hex string that this server checks only against its own table,
            // while Microsoft Entra ID issues signed JWT access tokens.
            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
            issuedTokens[token] = DateTime.UtcNow.AddHours(1);
            return Results.Json(new { token_type = "Bearer", expires_in = 3600, access_token = token });
        });

        // .../companies({companyId})/{entitySet} or .../companies({companyId})/{entitySet}({id}),
        // whatever API route stands before it.
        app.MapMethods("/v2.0/{tenant}/{environment}/api/{**route}", ["GET", "POST"], async (HttpRequest request, string route) =>
        {
            var bearer = request.Headers.Authorization.ToString();
            if (!bearer.StartsWith("Bearer ") || !issuedTokens.TryGetValue(bearer[7..], out var expiresAt) || expiresAt < DateTime.UtcNow)
                return Results.Unauthorized();

            var match = Regex.Match(route, @"companies\(([^)]+)\)/(\w+)(?:\(([^)]+)\))?$");
            if (!match.Success || companies[match.Groups[1].Value] is not JsonObject company)
                return Results.NotFound();
            // A custom sales order is a sales order in Business Central.
            var setName = match.Groups[2].Value == "customSalesOrders" ? "salesOrders" : match.Groups[2].Value;
            var id = match.Groups[3].Success ? match.Groups[3].Value : null;
            var body = HttpMethods.IsPost(request.Method) ? JsonNode.Parse(await new StreamReader(request.Body).ReadToEndAsync()) : null;

            lock (companies)
            {
                if (company[setName] is not JsonArray entities)
                    company[setName] = entities = [];

                if (body is JsonObject created)
                {
                    created["id"] = Guid.NewGuid().ToString();
                    if (string.IsNullOrEmpty((string?)created["number"]))
                        created["number"] = $"SO{entities.Count + 1:D6}";
                    entities.Add(created);
                    return Json(created, StatusCodes.Status201Created);
                }
                if (id != null)
                {
                    var entity = entities.FirstOrDefault(e => (string?)e?["id"] == id);
                    return entity == null ? Results.NotFound() : Json(entity, StatusCodes.Status200OK);
                }

                // $filter=<field> eq '<value>', OData's doubled quote read as one.
                var filter = Regex.Match(request.Query["$filter"].ToString(), @"^(\w+) eq '(.*)'$");
                // Only a filter of the form field eq 'value' is applied here, and any other
                // $filter is ignored so that every entity comes back, whereas Business Central
                // evaluates the full OData filter syntax.
                var found = entities.Where(e => !filter.Success
                    || e?[filter.Groups[1].Value]?.ToString() == filter.Groups[2].Value.Replace("''", "'"));
                return Json(new JsonObject { ["value"] = new JsonArray([.. found.Select(e => e!.DeepClone())]) }, StatusCodes.Status200OK);
            }
        });

        return app;
    }

    private static IResult Json(JsonNode node, int statusCode) =>
        Results.Text(node.ToJsonString(), "application/json", statusCode: statusCode);
}

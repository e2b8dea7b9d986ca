/*
 * Maps a client-state key to the API base URL, company id and environment label that a client
 * needs. The constructor passes the key to Resolve, whose switch picks a database name and company
 * id and hands them to Prod or Test. Both helpers prefix the database with the tenant base and
 * differ only in the label they attach. Unknown keys throw InvalidOperationException, so an
 * instance exists only for a listed key.
 */
namespace LorraBex.Configuration;

public sealed class BcEnvironmentConfig
{
    // The setting BC_TENANT_BASE, read each time a config is built, replaces the URL; it must end
    // with a slash too.
    private static string TenantBase => System.Environment.GetEnvironmentVariable("BC_TENANT_BASE") ??
     "https://api.businesscentral.dynamics.com/v2.0/00000000-0000-0000-0000-000000000000/";

    /// <summary>
    /// Has no trailing slash: a tenant base ending in "/" plus "ProductionDKSales" gives
    /// ".../ProductionDKSales", so callers append "/api/..." themselves.
    /// </summary>
    public string BaseUrl {get;}
    public string CompanyGuid {get;}
    /// <summary>
    /// Holds only "prod" or "test", set by whichever helper built the tuple.
    /// </summary>
    public string Environment {get;}

    public BcEnvironmentConfig (string clientState)
    {
        (BaseUrl, CompanyGuid, Environment) = Resolve(clientState);
    }

    /// <summary>
    /// Matching is exact and case-sensitive, and keys may share a company id:
    /// "TESTProdDKSales-TestDKSales" reuses the id of "ProductionDKSales-dksales" but with another
    /// database and the label "test".
    /// </summary>
    private static (string baseUrl, string companyGuid, string environment) Resolve(string clientState) =>
        clientState switch
        {
              "ProductionNorlaNia-MDM" =>Prod("ProductionNorlaNia",  "62562d69-6d4d-ee11-be6d-000d3ab833db"),
              "ProductionNOSales-nosales"=> Prod("ProductionNOSales",  "cfeabb06-bebc-ed11-9a88-002248dd233a"),
              "ProductionDKSales-dksales"=> Prod("ProductionDKSales", "4fc8b938-3e6a-ed11-8c34-0022489c8271"),
              "ProductionDESales-desales" =>Prod("ProductionDESales","b63fa63d-3b3f-ed11-946f-000d3a83d39b"),
              "ProductionNorlaNia-CCHQ" => Prod("ProductionNorlaNia",  "3e3c3913-3d3f-ed11-97e8-000d3ab78230"),
              "ProductionFIRetail-shopsales"=>Prod("ProductionFIRetail",  "67d551e8-bebc-ed11-9a88-000d3ab49857"),
              
              "ProductionFISales-fisales"=>Prod("ProductionFISales",  "0e4f1ab6-bebc-ed11-9a88-000d3ab49857"),
              
              "ProductionFRSales-frsales"=>Prod("ProductionFRSales",  "84d4969c-bebc-ed11-9a88-00224839bad4"),

              "ProductionSESales-sesales"=>Prod("ProductionSESales",  "3283f53f-a42b-ee11-9cbf-00224889051b"),

              "ProductionDKRetail-dkshop"=>Prod("ProductionDKRetail",  "38f05703-bfbc-ed11-9a88-000d3ab6de84"),

              "ProductionNLSales-nlsales"=>Prod("ProductionNLSales",  "1d134826-bebc-ed11-9a88-000d3aa8984f"),

              "ProductionGBSales-gbsales"=>Prod("ProductionGBSales",  "80472c41-bebc-ed11-9a88-002248c5e41b"),
                            
              "ProductionFRSales-cvsales"=>Prod("ProductionFRSales",  "082654bd-b3f8-ee11-a1fd-6045bd1aea7a"),

              
              "TESTProdDKSales-TestDKSales" =>Test("TEST-ProdDKSales", "4fc8b938-3e6a-ed11-8c34-0022489c8271"),
              "Test-ProdNorlaNia2026-CCHQ"=>Test("Test-ProdNorlaNia2026",  "3e3c3913-3d3f-ed11-97e8-000d3ab78230"),

                 _ => throw new InvalidOperationException($"Unknown clientState: '{clientState}'")
            };

        private static (string, string, string) Prod(string database, string companyGuid) =>
            ($"{TenantBase}{database}",companyGuid, "prod");

        private static (string, string,string) Test(string database, string companyGuid) =>
            ($"{TenantBase}{database}", companyGuid, "test");



    }

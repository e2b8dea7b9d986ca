/*
 * Checks that a client state yields the base URL, company guid and environment of its Business
 * Central company, for a production state and a TEST state, and that an unknown state throws
 * InvalidOperationException.
 */
using LorraBex.Configuration;

namespace LorraBex.Tests;

public class BcEnvironmentConfigTests
{
    [Fact]
    public void ResolvesProductionAndTestClientStatesAndRejectsUnknownOnes()
    {
        var production = new BcEnvironmentConfig("ProductionNOSales-nosales");
        Assert.EndsWith("/v2.0/00000000-0000-0000-0000-000000000000/ProductionNOSales", production.BaseUrl);
        Assert.Equal("cfeabb06-bebc-ed11-9a88-002248dd233a", production.CompanyGuid);
        Assert.Equal("prod", production.Environment);

        var test = new BcEnvironmentConfig("TESTProdDKSales-TestDKSales");
        // For a TEST state, the part before the hyphen becomes the environment segment with a
        // hyphen after TEST: TESTProdDKSales gives TEST-ProdDKSales, while ProductionNOSales stays
        // as written.
        Assert.EndsWith("/v2.0/00000000-0000-0000-0000-000000000000/TEST-ProdDKSales", test.BaseUrl);
        Assert.Equal("4fc8b938-3e6a-ed11-8c34-0022489c8271", test.CompanyGuid);
        Assert.Equal("test", test.Environment);

        Assert.Throws<InvalidOperationException>(() => new BcEnvironmentConfig("ProductionXXSales-xxsales"));
    }
}

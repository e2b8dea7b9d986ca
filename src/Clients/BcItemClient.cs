using LorraBex.Authentication;
using LorraBex.Configuration;
using LorraBex.Models.Responses;

using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace LorraBex.Clients;

/// <summary>
/// A dedicated Item client.
/// Fetches PIM items, items, item references, units of measure and apport items from BC.
/// </summary>
/// 
internal sealed class BcItemClient:IBcItemClient
{
    private readonly BcEnvironmentConfig _config;
    private readonly IBcTokenProvider _tokenProvider;
    private readonly ILogger <BcItemClient > _logger;
    private readonly HttpClient _httpClient;

    internal BcItemClient(
        BcEnvironmentConfig config,
        IBcTokenProvider tokenProvider,
        ILogger <BcItemClient > logger,
        HttpClient httpClient)
    {
        _config = config;
        _tokenProvider = tokenProvider;
        _logger = logger;
        _httpClient = httpClient;
    }


        // ----------------------------------------------------------
        // Item number helpers — integration-specific
        // ----------------------------------------------------------


        /// <summary>
        /// Uses PIM queries to get all the information regarding the item in BC
        /// </summary>
        /// <param name="itemNumber"> its the itemnumber displayed on the web-page</param>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException"></exception>
        public async Task<BcPimItem> GetPimItemAsync(string itemNumber, CancellationToken ct = default)
        {
            // Quotes are doubled before escaping so an item number such as O'Neil becomes O''Neil
            // inside the OData string literal.
            var url =
                $"{_config.BaseUrl}/api/pritelin/pim/v1.0/companies({_config.CompanyGuid})" +
                $"/pimItems" +
                $"?$filter=itemNo eq '{Uri.EscapeDataString(itemNumber.Replace("'", "''"))}'" +
                $"&$expand=pimItemTranslations,pimItemComments";

            var json = await GetAsync(url, ct);
            var result = JsonConvert.DeserializeObject<BcPimItems>(json)
                ?? throw new InvalidOperationException($"Null response for item '{itemNumber}'");

            // Exactly one match is required; zero or several matches throw rather than returning
            // an arbitrary item.
            return result.value.Count switch
            {
                0 => throw new InvalidOperationException(
                    $"Item '{itemNumber}' not found in BC"),
                1 => result.value[0],
                _ => throw new InvalidOperationException(
                    $"Multiple BC items matched '{itemNumber}'")
            };
        }

        /// <summary>
        /// Reads Item information from BC
        /// </summary>
        /// <param name="itemnumber">itemnumber that is either the shopify number or the theoretical SKU-number from BC</param>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException"></exception>
        public async Task<BcItem> GetItemAsync(string itemnumber, CancellationToken ct = default)
        {
            // Queries the standard v2.0 items endpoint by number, with the same quote doubling as
            // the PIM query.
            var url =
                $"{_config.BaseUrl}/api/v2.0/companies({_config.CompanyGuid})" +
                $"/items" +
                $"?$filter=number eq '{Uri.EscapeDataString(itemnumber.Replace("'", "''"))}'";
            

            var json = await GetAsync(url, ct);
            var result = JsonConvert.DeserializeObject<BcItems>(json)
                ?? throw new InvalidOperationException($"Null response for item '{itemnumber}'");

            // Same one-match rule as GetPimItemAsync.
            return result.value.Count switch
            {
                0 => throw new InvalidOperationException(
                    $"Itemnumber: {itemnumber} not found in BC"),
                1 => result.value[0],
                _ => throw new InvalidOperationException(
                    $"Multiple BC items matched '{itemnumber}'")
            };
        }

        /// <summary>
        /// Returns the item number for a BC item id, or null when the response is empty or has no
        /// number field.
        /// </summary>
        public async Task<string> LookupItemNumberAsync(string bcItemGuid, CancellationToken ct = default)
        {
            // bcItemGuid goes into the key segment unescaped, so the caller must pass a bare GUID.
            var url = $"{_config.BaseUrl}/api/v2.0/companies({_config.CompanyGuid})/items({bcItemGuid})";

            var json = await GetAsync(url, ct);
            var result = JsonConvert.DeserializeObject<dynamic>(json);
            return result?.number;

        }




        /// <summary>
        /// Shared GET: a fresh token per call, bearer auth, JSON accept header, and an exception on
        /// any non-success status.
        /// </summary>
        private async Task<string> GetAsync(string url, CancellationToken ct=default)
        {

            _logger.LogDebug("BC GET {Url}",url);

            // Asked for on every request, so token caching and refresh are left to the provider.
            var token = await _tokenProvider.GetTokenAsync(ct);

            using var request = new HttpRequestMessage(HttpMethod.Get, url);
            // A token without an access token throws before any request is sent.
            request.Headers.Authorization = new("Bearer", 

             token.AccessToken

            ?? throw new InvalidOperationException(
            "The Business Central token did not contain an access token."
            )

            );
            request.Headers.Accept.ParseAdd("application/json");
            using var response = await _httpClient.SendAsync(request,ct);
            // Non-2xx responses throw HttpRequestException, so callers never see an error body as
            // data.
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync(ct);

        }
        
        // Get ItemReference
        // System --> https://businesscentral.dynamics.com/<TenantDNSID>/<Environment>/?company=<_config.CompanyGuid>&page=75856&filter='No.' is '<itemnumber>'
        //
        // API Web / Directory: Pritelin / Pim / v1.0
        // API Web / Entity Set:  pimItemReferences
        // API Web / Entity Name: pimItemReference 



        public async Task<BcItemReference> GetItemReferenceAsync (string bcItemRefGUID, CancellationToken ct=default)
        {
            // Fetches one reference by its id; a missing id surfaces as an HTTP error from
            // GetAsync, not as null.
            var url = $"{_config.BaseUrl}/api/pritelin/pim/v1.0/companies({_config.CompanyGuid})" +
        $"/pimItemReferences({bcItemRefGUID})";

            // The response body is expected to have the same structure as a single pimItemReference entity.

            return JsonConvert.DeserializeObject<BcItemReference>(await GetAsync(url, ct))
                ?? throw new InvalidOperationException($"Null response for item reference '{bcItemRefGUID}'");

        }

        public async Task<BcItemUOM> GetItemUOMAsync(string bcItemUOMGuid, CancellationToken ct=default)
        {
            // Same by-id pattern as GetItemReferenceAsync, against the unit of measure entity set.
            var url = $"{_config.BaseUrl}/api/pritelin/pim/v1.0/companies({_config.CompanyGuid})" +
        $"/pimItemUnitOfMeasures({bcItemUOMGuid})";

            // The response body is expected to have the same structure as a single pimItemUnitOfMeasure entity.

            return JsonConvert.DeserializeObject<BcItemUOM>(await GetAsync(url,ct))
                ?? throw new InvalidOperationException($"Null response for item UOM '{bcItemUOMGuid}'");

        }



        public async Task<BcApportItem> GetApportItemAsync(string bcItemGuid, CancellationToken ct = default)
        {
            // Expands details and their nested detailInformation so the allocation comes back in
            // one request.
            var url =
                $"{_config.BaseUrl}/api/pritelin/warehouse/v1.0/companies({_config.CompanyGuid})" +
                $"/apportItems({bcItemGuid})" +
                $"?$expand=details($expand=detailInformation)";
            var json = await GetAsync(url,ct);
            // A JSON null body throws rather than returning null.
            return JsonConvert.DeserializeObject<BcApportItem>(json)
                ?? throw new InvalidOperationException($"Null response for apport item '{bcItemGuid}'");

        }



    }

/*
 * Wraps the base API client and hides its product-fetch and BIM-attribute methods behind private
 * forwarding members. Small nested request objects hold each call's arguments so that their Run
 * method can make the call later. The base client takes its address from the settings' base API
 * URL and uses the supplied HttpClient. Every async Run passes a default cancellation token, so
 * those requests cannot be cancelled.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Interop.ComApi;
using Microsoft.VisualBasic.FileIO;

namespace NorriRix
{
    internal sealed class ProductApiClient : ApiClientBase
    {
        private readonly ApiGateway _productsApi;


        /// <summary>
        /// The HttpClient is handed to the base unchanged and is not created here.
        /// </summary>
        public ProductApiClient(HttpClient httpClient, ClientSettings authProvider) : base(authProvider.GetBaseApiUrl(), httpClient)
        {
            _productsApi = new ApiGateway(authProvider);
        }

        /// <summary>
        /// A private new member hides the base member only inside this class, so code outside still
        /// resolves these names to the base methods, as far as their accessibility allows.
        /// </summary>
        new private Task<ICollection<ApiItem>> GetProductsAsync(string filters, CancellationToken cancellationToken)
            => base.GetProductsAsync(filters, cancellationToken);
        
        new private Task<ApiResponse> GetProductsWithChildrenAsync(string id, CancellationToken cancellationToken)
            => base.GetProductsWithChildrenAsync(id, cancellationToken);

        new private Task<ICollection<ApiItem>> AddCollectionBimAttributesProductAsync(string id, IEnumerable<ApiItem> bimAttributes, bool? configurable, CancellationToken cancellationToken)
            => base.AddCollectionBimAttributesProductAsync(id, bimAttributes, configurable, cancellationToken);

        new private ICollection<ApiItem> GetProducts(string filters)
            => base.GetProducts(filters);

        new private ApiResponse GetProductsWithChildren(string id)
            => base.GetProductsWithChildren(id);

        new private ICollection<ApiItem> AddCollectionBimAttributesProduct(string id, IEnumerable<ApiItem> bimAttributes, bool? configurable)
            => base.AddCollectionBimAttributesProduct(id, bimAttributes, configurable);

        /// <summary>
        /// Holds the client and the filter string so the fetch can start later through a Run call
        /// that takes no arguments.
        /// </summary>
        private sealed class ItemsRequest
        {
            public ProductApiClient client;
            public string query;

            internal Task<ICollection<ApiItem>> Run()
                => client.GetProductsAsync(query, default(CancellationToken));
        }

        private sealed class SingleItemRequest
        {
            public ProductApiClient client;
            public string itemKey;

            internal Task<ApiResponse> Run()
                => client.GetProductsWithChildrenAsync(itemKey, default(CancellationToken));
        }

        /// <summary>
        /// The field names differ from the parameters they feed: query becomes the product id,
        /// existingItems the BIM attributes, and filter the configurable flag, which may be null.
        /// </summary>
        private sealed class FilteredItemsRequest
        {
            public ProductApiClient client;
            public string query;
            public IEnumerable<ApiItem> existingItems;
            public bool? filter;

            internal Task<ICollection<ApiItem>> Run()
                => client.AddCollectionBimAttributesProductAsync(query, existingItems, filter, default(CancellationToken));
        }

        /// <summary>
        /// Maps its fields to arguments the same way as FilteredItemsRequest, but Run calls the
        /// synchronous base method and returns the collection directly.
        /// </summary>
        private sealed class FilteredItemsSyncRequest
        {
            public ProductApiClient client;
            public string query;
            public IEnumerable<ApiItem> items;
            public bool? filter;

            internal ICollection<ApiItem> Run()
                => client.AddCollectionBimAttributesProduct(query, items, filter);
        }

        private sealed class ItemRequest
        {
            public ProductApiClient client;
            public string itemKey;

            internal ApiResponse Run()
                => client.GetProductsWithChildren(itemKey);
        }

        private sealed class ItemListRequest
        {
            public ProductApiClient client;
            public string name;

            internal ICollection<ApiItem> Run()
                => client.GetProducts(name);
        }

    }
}

/*
 * Creates API client interfaces, each bound to a CredentialKind chosen at creation; note that
 * CreateItemsClient yields IProjectItemsClient while CreateItemListClient yields IItemsClient.
 */
using System.Text.Json;
using Autodesk.Navisworks.Api.ComApi;
using Autodesk.Navisworks.Api.Plugins;
using System.Windows.Controls;
using Calbedex.Plugins.Core.Shared.Models;

interface IApiClientFactory
{
    IEntriesClient CreateEntriesClient(CredentialKind credentialKind);
    IItemsClient CreateItemListClient(CredentialKind credentialKind);
    IProjectItemsClient CreateItemsClient(CredentialKind credentialKind);
    IResourceClient CreateResourceClient(CredentialKind credentialKind);
    IDocumentClient CreateDocumentClient(CredentialKind credentialKind);
}

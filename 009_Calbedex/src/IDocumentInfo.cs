/*
 * Context provider that adds a label, an optional expiry time and key-value metadata.
 */
using System;
using Calbedex.Plugins.Core.Client.Shared.Models;

public interface IDocumentInfo : IContextProvider
{
    string Label();
    DateTime? ExpiresAt();
    KeyValueStringString Metadata();
}

/*
 * Two-type commit contract: Initialize yields a TState, and CanCommit and Commit each take one
 * TItem.
 */
using System.Runtime.InteropServices.ComTypes;
using Calbedex.Plugins.Core.Client.Shared.Models;

internal interface IStagedCommit<TItem, TState> {
    void Commit(TItem item);
    bool CanCommit(TItem item);
    TState Initialize();
}

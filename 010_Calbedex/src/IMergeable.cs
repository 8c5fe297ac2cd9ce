/*
 * Keyed mergeable values: Merge returns an IMergeable, and IsEmpty tests for content.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;

internal interface IMergeable {
    string GetKey();
    IMergeable Merge(IMergeable other);
    bool IsEmpty();
}

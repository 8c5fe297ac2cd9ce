/*
 * Sends batches of items to an export target and reports the target's state for a set of ids.
 * MapDefinitions wraps each batch in an ItemIndex and validates every wrapped batch before sending
 * any. It then sends them one at a time through the injected services and stops at the first
 * exception. MapIds asks the same services for a changeset state and maps it to a job outcome.
 * Both methods use the entity id given at construction, but only MapDefinitions uses the stored
 * export id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class ExportUploader : IMappingService
{
    private readonly IProjectServices _exporter;
    private readonly EntityId _instance;
    private readonly long _exportToId;

    public ExportUploader(IProjectServices services,
        EntityId entityId, long exportToId)
    {
        _exporter = services;
        _instance = entityId;
        _exportToId = exportToId;
    }

    public ExportOutcome MapDefinitions(List<ItemBatch> models)
    {
        Logger.LogInfo(StringResolver.ResolveString(194152520), null);

        var feltList = models.Select(it => new ItemIndex(it)).ToList();

        // Because validation runs over the whole list first, one invalid batch means no batch is
        // sent at all.
        if (!ValidFieldLists(feltList))
        {
            return new ExportOutcome(Messages.Message194149769, ExportStatus.FAILED);
        }

        foreach (var model in feltList)
        {
            // A null Root and a Root with a null Name both give the first label.
            var name = model.Root?.Name == null ? StringResolver.ResolveString(194124102) : StringResolver.ResolveString(194152547);
            Logger.LogDebug(string.Format(StringResolver.ResolveString(194152475), name, model.Entries.Count), null);

            try
            {
                // If this throws, batches sent earlier in the loop stay sent and the later ones
                // are skipped.
                _exporter.UpdateElements(_instance, model.Root, model.Entries, _exportToId);
            }
            catch (Exception e)
            {
                Logger.LogFatal(StringResolver.ResolveString(194152485), e);
                return new ExportOutcome(Messages.Message194149769, ExportStatus.FAILED);
            }
        }

        Logger.LogDebug(StringResolver.ResolveString(194153456), null);
        return new ExportOutcome(null, ExportStatus.SUCCESS);
    }

    /// <summary>
    /// Stops at the first batch that fails validation. An empty list has nothing to reject, so it
    /// returns true.
    /// </summary>
    private static bool ValidFieldLists(List<ItemIndex> models)
    {
        var validator = new BatchValidator();

        foreach (var model in models)
        {
            if (!validator.Validate(model).IsValid)
            {
                Logger.LogFatal(StringResolver.ResolveString(194153360), null);
                return false;
            }
        }
        return true;
    }

    public JobOutcome MapIds(List<long> exportTosActive)
    {
        Logger.LogDebug(
            string.Format(StringResolver.ResolveString(194153382), exportTosActive.Count), null);

        ModelChangeset modelInDataLineState;
        try
        {
            modelInDataLineState = _exporter.GetChangeset(_instance, exportTosActive);
        }
        catch (Exception e)
        {
            // Unlike MapDefinitions, which returns a FAILED outcome, this rethrows the failure as
            // an ExportException that keeps the cause.
            throw new ExportException(StringResolver.ResolveString(194153339), e);
        }

        switch (modelInDataLineState)
        {
            case ModelChangeset.IS_NOT_IN_CALBEDEX:
                Logger.LogDebug(StringResolver.ResolveString(194153275), null);
                return JobOutcome.ERROR;

            case ModelChangeset.IS_CURRENT_IN_RIGHT_CALBEDEX_GROUP:
                Logger.LogDebug(StringResolver.ResolveString(194153205), null);
                return JobOutcome.SUCCESS;

            case ModelChangeset.IS_CURRENT_IN_WRONG_CALBEDEX_GROUP:
                Logger.LogDebug(StringResolver.ResolveString(194153151), null);
                return JobOutcome.ERROR;
            // NOT_SET and any value not listed above give UNKNOWN rather than ERROR.
            case ModelChangeset.NOT_SET:
            default:
                Logger.LogFatal(StringResolver.ResolveString(194153065), null);
                return JobOutcome.UNKNOWN;
        }
    }
}

/*
 * Checks whether an export fits a project's storage quota, adding up exported bytes across calls.
 * The constructor reads the limits once from the project's parent. Each ConsumeQuota call rereads
 * the current count and adds the new bytes. It returns an error TaskEntry if the total would
 * exceed the limit, or null when the export fits.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class ExportQuota
{
    private readonly IProjectRepository _projectRepository;
    private readonly long _projectId;
    private readonly int _maxPayloadSize;
    private readonly int _maxPayloadCount;
    private int _cpayload;
    private int _exdata;

    public ExportQuota(IProjectRepository projectRepository, long projectId)
    {
        _projectRepository = projectRepository;
        _projectId = projectId;
        var storageInformation = _projectRepository.FindParent(_projectId, null);
        _maxPayloadSize = storageInformation.GetMaxOrgByteSize();
        _maxPayloadCount = storageInformation.GetMaxOrgSubstanceCount();
    }
    
    public TaskEntry ConsumeQuota(int byteSize, long substanceRemaining)
    {
        Tracing.TraceInformation(ResourceStringTable.GetString(1402932958), null);

        // Any single payload over 120,000,000 bytes is rejected before the running totals are
        // touched, so _exdata does not grow for it.
        if (byteSize > 120000000)
        {
            return TaskEntry.CreateErrorResult(ExportStatus.FAILED, MessageTexts.Combine(new MessageTexts.Message[] { MessageTexts.FileTooLargePrefix, MessageTexts.FileSize(byteSize), MessageTexts.FileTooLargeSuffix }), false, string.Empty);
        }

        int cpayload = _projectRepository.FindParent(_projectId, substanceRemaining).GetMaxOrgSubstanceCount();
        // Growth in used storage since construction, recomputed on every call.
        _cpayload = _maxPayloadCount - cpayload;
        _exdata += byteSize;

        int num = _maxPayloadCount + _exdata - _cpayload;

        if (num > _maxPayloadSize)
        {
            // Percentage over the limit, rounded up to a whole percent and expressed as a
            // fraction. For example, num 1450 against a limit of 1000 gives ceil(145 - 100) / 100
            // = 0.45.
            double imageSize = System.Math.Ceiling(num * 100.0 / _maxPayloadSize - 100.0) / 100.0;

            return TaskEntry.CreateErrorResult(ExportStatus.FAILED, MessageTexts.Combine(new MessageTexts.Message[] { MessageTexts.ExceededBy(imageSize), MessageTexts.QuotaLimit(_maxPayloadSize), MessageTexts.UsedBeforeExport(_maxPayloadCount - _cpayload), MessageTexts.ExportSize(_exdata), MessageTexts.QuotaExceededSuffix }), false, string.Empty);
        }

        return null;
    }
}

/// <summary>
/// Turns stage-and-step progress reports into a localized message and a percentage and passes both
/// to the owning plugin. UpdateProgress must set a positive step count before any report other than
/// Starting, because the percentage divides 90 by that count.
/// </summary>
internal sealed class ProgressTracker
{
    private readonly PointCloudPluginBase plugin;

    private int StepCount { get; set; }

    public ProgressTracker(PointCloudPluginBase plugin)
    {
        this.plugin = plugin;
    }

    public void UpdateProgress(int stepCount)
    {
        StepCount = stepCount;
    }

    public void ReportStage(ProgressStage stage, int step)
    {
        string message = GetStageMessage(stage, null);
        int percent = ComputePercent(stage, step);
        plugin.ReportProgress(message, percent);
    }

    public void ReportStageDetail(ProgressStage stage, string detail, int step)
    {
        string message = GetStageMessage(stage, detail);
        int percent = ComputePercent(stage, step);
        plugin.ReportProgress(message, percent);
    }

    private static string GetStageMessage(ProgressStage stage, string detail)
    {
        // Only the Reading and Converting messages use the detail. Any other stage besides
        // Starting gives an empty message.
        string name = detail != null ? AppUtils.StripSuffix(detail) : null;
        switch (stage)
        {
            case ProgressStage.Starting:
                return Messages.Message194144370.Localize();
            case ProgressStage.Reading:
                return Messages.CreateWithTextNinth(name).Localize();
            case ProgressStage.Converting:
                return Messages.CreateWithTextTenth(name).Localize();
            default:
                return string.Empty;
        }
    }

    private int ComputePercent(ProgressStage stage, int step)
    {
        if (stage == ProgressStage.Starting)
        {
            return 0;
        }
        // Later stages start at 10 and spread the other 90 over the steps, with Converting half a
        // step ahead. With 4 steps, Reading at step 1 gives 10 + 22 = 32, and Converting adds 11
        // for 43. Converting at step 4 would give 111 and is capped at 100.
        int percent = 10;
        double stepSize = 90d / StepCount;
        percent += (int)(step * stepSize);
        if (stage == ProgressStage.Converting)
        {
            percent += (int)(stepSize * 0.5);
        }
        if (percent <= 100)
        {
            return percent;
        }
        return 100;
    }
}

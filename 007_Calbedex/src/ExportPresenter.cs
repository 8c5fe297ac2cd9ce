public sealed class ExportPresenter : PresenterBase
{
    private readonly ExportJob exporter;

    /// <summary>
    /// Copies the current settings into a new job; the output path stays null until Run.
    /// </summary>
    public ExportPresenter(ExportContext context, ObjectFilter filter, string fileName) : base(context, filter)
    {
        var job = new ExportJob();
        var request = new ExportRequest();
        request.OutputPath = null;
        request.FileName = fileName;
        request.SourceName = context.GetSourceName();
        request.SetQuality(GetServices().GetSettings().Quality);
        request.SetFormat(GetServices().GetSettings().Format);
        request.SetUnits(GetServices().GetSettings().Units);
        job.Request = request;
        job.SetPrecision(GetServices().GetSettings().Precision);
        job.SetTolerance(GetServices().GetSettings().Tolerance);
        // The merge tolerance uses the same Tolerance setting as the general tolerance.
        job.SetMergeTolerance(GetServices().GetSettings().Tolerance);
        exporter = job;
    }

    public ExportJob Exporter
    {
        get { return exporter; }
    }

    public void Run()
    {
        ArgumentGuard.Require<ExportRequest>(Exporter.Request, StringResolver.ResolveString(1081541323), StringResolver.ResolveString(1081542555));
        // The output folder is read when Run is called, not when the presenter is built.
        Exporter.Request.OutputPath = GetServices().GetSettings().OutputFolder;
    }
}

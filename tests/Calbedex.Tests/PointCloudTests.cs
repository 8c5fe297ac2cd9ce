using System;
using Xunit;

public class PointCloudTests
{
    /// <summary>
    /// UploadPointClouds builds the Navisworks point-cloud plug-in first; the class keeps its WPF
    /// window in a field, so under Mono it does not load and the job stops before its start checks.
    /// </summary>
    [Fact]
    public void PointCloudJobStopsLoadingThePluginsWindow()
    {
        Exception stop = Xunit.Record.Exception(() => new NavisworksModelImporter().Execute());
        Assert.IsType<TypeLoadException>(stop);
        Assert.Contains("NavisworksModelImporter:window", stop.Message);
    }
}

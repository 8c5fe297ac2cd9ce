using System;
using Xunit;

public class PointCloudTests
{
    /// <summary>
    /// The point-cloud plug-in is built before its start checks run, and building it builds the
    /// uploader, which takes the signed-in session's project API and its client information: signed
    /// out there is no session, so the job stops there, before any window or page call.
    /// </summary>
    [Fact]
    public void PointCloudJobStopsBuildingTheUploaderWhileSignedOut()
    {
        FeatureFlags.SetCadView(null);
        Exception stop = Record.Exception(() => new NavisworksModelImporter().Execute());
        Assert.IsType<NullReferenceException>(stop);
        Assert.Contains("CadFileUploader..ctor", stop.StackTrace);
    }
}

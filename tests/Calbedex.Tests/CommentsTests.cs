using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Comments.Models;
using TalbeZa.Core.ViewManagers;
using Xunit;

// The stand-in host has one static active document, so test classes that set it must not run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CommentsTests
{
    private ModelItem wall, door, doorLeaf;

    /// <summary>A model in millimetres: a wall, and a door whose leaf has no guid of its own.</summary>
    private Document NewDocument()
    {
        var doc = new Document { Units = Units.Millimeters };
        var model = new Model();
        wall = model.RootItem.AddChild(new ModelItem { InstanceGuid = Guid.NewGuid(), DisplayName = "Wall" });
        door = model.RootItem.AddChild(new ModelItem { InstanceGuid = Guid.NewGuid(), DisplayName = "Door" });
        doorLeaf = door.AddChild(new ModelItem { DisplayName = "Leaf" });
        doc.Models.Add(model);
        Application.ActiveDocument = doc;
        return doc;
    }

    private static void SetCamera(Document doc, Point3D position, Vector3D direction, ViewpointProjection projection)
    {
        Viewpoint camera = doc.CurrentViewpoint.CreateCopy();
        camera.Position = position;
        camera.AlignDirection(direction);
        camera.AlignUp(new Vector3D(0, 0, 1));
        camera.Projection = projection;
        camera.FocalDistance = 0.8;
        camera.VerticalExtentAtFocalDistance = 20;
        doc.CurrentViewpoint.CopyFrom(camera);
    }

    /// <summary>
    /// The comment's view goes to the page as NavisworksCommentsCommands.GetModel sends it and comes
    /// back as SelectModel applies it; the section planes are written last, through a hidden string.
    /// </summary>
    [Theory]
    [InlineData(ViewpointProjection.Perspective)]
    [InlineData(ViewpointProjection.Orthographic)]
    public void ACommentsViewComesBackAfterTheViewChanged(ViewpointProjection projection)
    {
        Document doc = NewDocument();
        SetCamera(doc, new Point3D(1000, 2000, 3000), new Vector3D(0, 1, -1), projection);
        doc.CurrentSelection.CopyFrom(new[] { wall });

        var location = new BoxCommentLocationModel();
        CollectionHelper.ApplyViewpoint(location, doc.CurrentViewpoint.CreateCopy());
        // Host to page: millimetres to metres, then to left-handed axes; (1000,2000,3000) mm is
        // (1,2,3) m, written (1,3,-2).
        double metres = UnitConversion2.ToMetres(doc.Units);
        location.UpVector = CollectionHelper.ConvertToLHCoordinate(location.UpVector);
        location.Direction = CollectionHelper.ConvertToLHCoordinate(location.Direction);
        location.ViewPoint = CollectionHelper.ConvertToLHCoordinate(CollectionHelper.Scale(location.ViewPoint, metres));
        Assert.Equal(new Vector33(1, 3, -2), location.ViewPoint);

        // The view, the selection and the door's hiding are changed, so the checks below show what
        // the comment restores.
        SetCamera(doc, new Point3D(0, 0, 0), new Vector3D(1, 0, 0), ViewpointProjection.Perspective);
        doc.CurrentSelection.Clear();
        door.IsHidden = true;

        // Page back to host: the up vector to right-handed axes and the view point back to
        // millimetres.
        location.UpVector = CollectionHelper.ConvertToRHCoordinate(location.UpVector);
        location.ViewPoint = CollectionHelper.Scale(location.ViewPoint, 1 / metres);
        var manager = new NavisworksViewManager(doc);
        var data = new ItemsChangedArgs<ModelItem> { Source = NavisworksUtils.ToViewpoint(location), Removed = new List<ModelItem> { wall }, Added = new List<ModelItem> { wall }, IsEnabled = false };
        // The apply throws at the section planes, written last; everything checked below is
        // applied before them.
        Assert.ThrowsAny<Exception>(() => manager.ApplyCalbedexViewAsync(doc.ActiveView, data));

        Viewpoint back = doc.CurrentViewpoint.Value;
        Assert.Equal(projection, back.Projection);
        // Rounded because the position went through metres and back.
        Assert.Equal(new[] { 1000.0, 2000, 3000 }, new[] { back.Position.X, back.Position.Y, back.Position.Z }.Select(v => Math.Round(v, 6)));
        Vector3D direction = NavisworksUtils.GetViewDirection(back);
        // (0,1,-1) normalised: each of its non-zero parts is 1/√2, about 0.707107.
        Assert.Equal(new[] { 0, 0.707107, -0.707107 }, new[] { direction.X, direction.Y, direction.Z }.Select(v => Math.Round(v, 6)));
        Assert.Equal(new[] { wall }, doc.CurrentSelection.SelectedItems);
        Assert.True(door.IsHidden && doorLeaf.IsHidden && !wall.IsHidden);
    }

    /// <summary>
    /// Sectioning switched off gives no planes, a plane switched off is skipped, and a box gives
    /// one plane per face.
    /// </summary>
    [Theory]
    [InlineData("{\"Enabled\":false,\"Planes\":[{\"Normal\":[0,0,1],\"Distance\":500,\"Enabled\":true}]}", 0)]
    [InlineData("{\"Enabled\":true,\"Planes\":[{\"Normal\":[0,0,1],\"Distance\":500,\"Enabled\":true},{\"Normal\":[1,0,0],\"Distance\":2,\"Enabled\":false}]}", 1)]
    [InlineData("{\"Enabled\":true,\"OrientedBox\":{\"Box\":[[-1000,-2000,0],[1000,2000,3000]],\"Rotation\":[0,0,0]}}", 6)]
    public void TheSectionPlanesOrBoxOfTheViewAreCapturedInMetres(string sectioning, int planes)
    {
        Document doc = NewDocument();
        doc.ActiveView.TrySetClippingPlanes(sectioning);

        List<BoxCommentLocationModelClippingPlane> captured = BoxCommentLocator.ReadClippingPlanes(doc);

        Assert.Equal(planes, captured.Count);
        if (planes == 1)
        {
            // The plane at 500 mm on Z is 0.5 m, with Z up turned to the page's Y up.
            Assert.Equal(new Vector33(0, 0.5, 0), captured[0].Location);
            Assert.Equal(new Vector33(0, 1, 0), captured[0].Direction);
        }
    }

    [Theory]
    [InlineData(true, 2)]
    [InlineData(false, 1)]
    public void ItemsWithoutAGuidAreReplacedByTheirParentOrLeftOut(bool includeParents, int count)
    {
        NewDocument();

        // The leaf has no guid: with parents the door stands in for it (wall and door), without
        // them only the wall remains.
        ModelItemCollection found = BoxCommentLocator.CollectItemsWithGuid(new ModelItemCollection { wall, doorLeaf }, includeParents);

        Assert.Equal(count, found.Count);
        Assert.Equal(includeParents, found.Contains(door));
        Assert.DoesNotContain(doorLeaf, found);
    }

    [Fact]
    public void ASelectionOverTheItemLimitIsNotSentWithTheComment()
    {
        Document doc = NewDocument();
        // 1001 selected items are past the limit, so no component is sent.
        for (int i = 0; i < 1001; i++)
        {
            wall.AddChild(new ModelItem { InstanceGuid = Guid.NewGuid() });
        }
        doc.CurrentSelection.CopyFrom(wall.Children);

        Assert.Empty(BoxCommentLocator.GetComponentsFromSelection(doc, new ProcessCleaner.ResourceLimitTracker()));
    }
}

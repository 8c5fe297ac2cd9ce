/*
 * Connects a Navisworks document to a point-cloud plugin window. GetClientService creates the
 * window and hooks its closing to ReleaseResources. OnExecute needs that window and a start
 * parameter; it navigates the window to a solution address carrying the perspective id, then
 * attaches the window to the session host. LoadFiles lists the document's models that have
 * matching geometry, by Guid string and file name. GetFilesByProject finds a model by that same
 * Guid string and exports its points scaled to metres.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;
using Application = Autodesk.Navisworks.Api.Application;
using Document = Autodesk.Navisworks.Api.Document;

public sealed class NavisworksModelImporter : PointCloudPluginBase
{
    /// <summary>
    /// Stays null until GetClientService runs; OnExecute then returns silently and CloseWindow
    /// cannot work.
    /// </summary>
    private MainWindow2 window;
    
    protected override ISession GetClientService()
    {
        window = new MainWindow2(720, 700);
        window.MinHeight = 500;
        window.MinWidth = 400;
        window.Closing += OnWindowClosing;
        return window;
    }

    /// <summary>
    /// Detaches this handler before releasing resources, so it does not stay attached to the
    /// window.
    /// </summary>
    private void OnWindowClosing(object sender, CancelEventArgs e)
    {
        if (window != null)
        {
            window.Closing -= OnWindowClosing;
        }
        ReleaseResources();
    }

    protected override void OnExecute()
    {
        // The start parameter's Size is used as the perspective id; a null parameter or null Size
        // throws.
        long? defaultPerspectiveID = GetStartParameter()?.Size;
        if (!defaultPerspectiveID.HasValue)
        {
            throw new Exception("No default perspective ID");
        }
        
        if (window == null)
        {
            return;
        }
        
        // The address is the solution name followed by a string from StringResolver.
        string str = GetSolutionName() + StringResolver.ResolveString(194133493);
        window.Navigate(
            str,
            "defaultPerspId",
            defaultPerspectiveID.Value.ToString());
        
        GetSessionHost().Attach(window);
    }

    protected override void OnInitialized()
    {
    }

    protected override void OnFileAdded(
      string name,
      LogSink.FileItem file,
      int index)
    {
    }

    protected internal override void CloseWindow()
    {
        this.window.Close();
    }

    protected internal override List<ColoredPoint> GetFilesByProject(
      string guid)
    {
        string mediaGuid = guid;
        // Matches the Guid.ToString text that LoadFiles produces, so ids from there find their
        // model.
        Model model = Application.ActiveDocument.Models.FirstOrDefault<Model>((Model mod) => mod.Guid.ToString() == mediaGuid);
        if (model == null)
        {
            // A missing model is logged and gives an empty list rather than an exception.
            Logger.LogFatal("Cannot find Model with guid " + mediaGuid + " in the model context.", null);
            return new List<ColoredPoint>();
        }
        double scaleToM = UnitConversion2.ToMetres(Application.ActiveDocument.Units);
        // The export mode comes from the extension of SourceFileName, while LoadFiles shows
        // FileName.
        ExportScope fileExtensionType = ModeParser.ParseMode(Path.GetExtension(model.SourceFileName));
        NavisworksSceneExporter exporter = new NavisworksSceneExporter()
        {
            displayUnit = NavisworksSceneExporter.DisplayUnit.PointCloud
        };
        return exporter.CollectPoints(model.RootItem.Model, scaleToM, fileExtensionType);
    }

    protected override List<PluginWeb_PointCloudFile> LoadFiles()
    {
        Document activeDocument = Application.ActiveDocument;
        ArgumentGuard.RequireNotNull(activeDocument, nameof(activeDocument), "Document not found.");
        List<PluginWeb_PointCloudFile> pointCloudFileList = new List<PluginWeb_PointCloudFile>();
        foreach (Model model in activeDocument.Models)
        {
            if (NavisworksSceneExporter.HasMatchingGeometry(model.RootItem))
            {
                string guid = model.Guid.ToString();
                string fileName = Path.GetFileName(model.FileName);
                pointCloudFileList.Add(new PluginWeb_PointCloudFile()
                {
                    Guid = guid,
                    Name = fileName
                });
            }
        }
        return pointCloudFileList;
    }
}

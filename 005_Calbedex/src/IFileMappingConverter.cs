/*
 * Converts local models, sheets, drawing revisions and web disciplines into one mapping-data list.
 * SplitMappingData goes the other way, returning a named tuple of selectable revisions and
 * selectable disciplines.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IFileMappingConverter
{
    List<PluginWeb_LocalFileMappingData> ConvertToMappingData(List<ModelRecord> models, List<SheetInfo2> sheets, List<PluginHandler_DrawingRevision> drawingRevisions, List<PluginHandler_Discipline> webDisciplines);

    (List<PluginHandler_DrawingRevision> selectableDrawingRevisions, List<PluginHandler_Discipline> selectableDisciplines) SplitMappingData(List<PluginWeb_LocalFileMappingData> localFileMappingData);

    List<PluginHandler_DrawingRevision> GetFileList();

    List<PluginHandler_Discipline> GetWebDisciplines();
}

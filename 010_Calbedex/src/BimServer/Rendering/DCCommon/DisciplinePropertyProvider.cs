/*
 * Declares a native callback delegate, plain data holders, COM interface and enum constants, and
 * the upload property rule that fills and reads each file's Discipline text property. The rule's
 * id, -994, is the same value as CustomPropertyId.Discipline. The upload session reaches it
 * through IsAvailable, ApplyValues and TrySetValue, all of which work on the PluginWeb_Property
 * found on each PluginWeb_File. ApplyValues takes its values from the session's discipline
 * selection, and TrySetValue stores a caller-supplied value as text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// Uses StdCall, so native code can call it directly; the variant is passed by ref, so the managed
/// side can write a value back through it.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeCallback2(uint code, ContextPointer context, ref NativeVariant value);


[VersionAttribute(2)]
[DataBlob(0)]
internal sealed class ModelTreeNode
{
    public ArchiveHeader Header;

    public ArchiveHeader Texture;

    public long Offset;

    public double Scale;

    public int Width;

    public int Height;

    public int Depth;

    public Node2 Bounds;

    public ModelTreeNode LeftChild;

    public ModelTreeNode RightChild;

    public ModelTreeNode Parent;

    public ModelTreeNode FirstChild;

    public ModelTreeNode NextSibling;

    public ProjectBounds Transform;

    public ItemKey Mesh;

    internal bool IsVisible;

    internal LayerSettings2 Layer;
}

internal interface IRecordFactory
{
    ScriptBuilder CreateRecord(ReplacementMap replacements, List<ElementConfig> elements, List<EntityProperty> properties, int index);
}

internal sealed class FolderTree : ApiResponse
{
    public List<ElementDefinition> Folders;
}


internal sealed class FileExportContext
{
    public string Path;

    public List<TypeReference> Items;

    public bool IsIncluded;

    public bool IsRecursive;

    public TypeReference Target;

    public string Label;
}

/// <summary>
/// GetFileHandle carries PreserveSig, so its HRESULT comes back as the int result instead of being
/// thrown; Register has no PreserveSig, so a failing HRESULT from it becomes an exception.
/// </summary>
[ComImport]
[Guid("23170F69-40C1-278A-0000-000600300000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeFileLocator
{
    void Register(PropertyId id, nint handle);

    [PreserveSig]
    int GetFileHandle([MarshalAs(UnmanagedType.LPWStr)] string path, [MarshalAs(UnmanagedType.Interface)] out IBlockStream stream);
}



internal sealed class ExportOptions
{
    public string Name;

    public string Description;

    public bool IsEnabled;

    public bool IsDefault;
}


namespace BimServer.Rendering.DCCommon
{

}

namespace Calbedex.Plugins.Core.Client.Shared.Models
{
}

namespace Calbedex.Plugins.Core.Config
{
}

namespace Calbedex.Plugins.Core.Logging
{
}

namespace Calbedex.Plugins.Core.PointClouds.Frontend.Models
{

}

namespace Calbedex.Plugins.Core.RPC
{
}

namespace Calbedex.Plugins.Core.Upload.Dialog.Components.PropertyMapping
{
}

namespace Calbedex.Plugins.Core.Upload.Dialog.Properties
{
    /// <summary>
    /// The ids are consecutive negative numbers from -998 to -985; the Discipline entry, -994, is
    /// the id the provider below uses.
    /// </summary>
    public enum CustomPropertyId
    {
        IfcModelPropertyConfig = -998,
        ActiveViewPropertyId = -997,
        BoxFolderPropertyConfig = -996,
        CalbedexLevel = -995,
        Discipline = -994,
        Subdiscipline = -993,
        DrawingNumber = -992,
        FileName = -991,
        FileVersion = -990,
        UploadDate = -989,
        BoxStatus = -988,
        Title = -987,
        CalbedexLevelCreation = -986,
        BoxFileUpdate = -985
    }
}

namespace Calbedex.Plugins.Core.Upload.Models
{
}

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{



}

namespace Calbedex.Plugins.Navisworks
{
    /// <summary>
    /// The values are not contiguous: SUCCESS is 10 and nothing uses 7 to 9.
    /// </summary>
    public enum ExportStatus
    {
        FAILED = 1,
        SERVER_REJECTED_AUTHENTICATION = 2,
        CONNECTION_ERROR = 3,
        REFILL_OPTIONS = 4,
        SOMEFAILED = 5,
        CANCELED = 6,
        SUCCESS = 10
    }
}

namespace Calbedex.Shared.Util
{
}

namespace NordeBex.ClientLib.UserService
{








    internal class LoginOptions
    {
        public List<LoginOptionsLoginModeEnum> Modes;

        public string ExternalLoginButtonText;
    }





































}

namespace TalbeZa.Core.SharedClientServices
{
    internal class Language
    {
        public string LanguageKey;

        public string LanguageValue;
    }
}

namespace TalbeZa.Core.SharedCommands
{
}

internal sealed partial class DisciplinePropertyProvider : FileRuleBase
{
    /// <summary>
    /// Sets the id to -994, the same number as CustomPropertyId.Discipline.
    /// </summary>
    static DisciplinePropertyProvider()
    {
        DisciplinePropertyId = -994;
    }

    public static string GetDisplayName() => Localizer.TranslateOrFormat(StringResolver.ResolveString(194176179), StringResolver.ResolveString(194176086), Array.Empty<object>());

    [SpecialName]
    public override string GetName() => GetDisplayName();

    [SpecialName]
    public override EntityId GetDefinitionId() => (EntityId)(long)DisciplinePropertyId;

    [SpecialName]
    public override List<DocumentKind> GetAssetTypes() => new List<DocumentKind> { DocumentKind.Drawing, DocumentKind.View };

    [SpecialName]
    public override int GetPriority() => 100;

    [SpecialName]
    public override int GetOrder() => 19;

    [SpecialName]
    public override bool IsEnabled() => true;

    [SpecialName]
    public override ParentModel GetValueType() => ParentModel.Text;

    [SpecialName]
    public override string GetDescription() => Messages.Message194156148.Localize();

    /// <summary>
    /// Builds a blank property, with both TextValue and DropdownValue null, from the getters above,
    /// so any change to a getter shows up here.
    /// </summary>
    public override PluginWeb_Property CreateProperty() => new PluginWeb_Property { PropertyName = GetName(), RequiredForAssetTypes = GetAssetTypes(), PropertyDefinitionMasterID = GetDefinitionId(), PropertyType = GetValueType(), TextValue = null, DropdownValue = null };

    /// <summary>
    /// Uses the literal -994 rather than DisciplinePropertyId, so the two must be kept equal. A
    /// null file or a missing property gives null.
    /// </summary>
    public static string GetDisciplineValue(PluginWeb_File file) => file?.GetPropertyIfExists((EntityId)(-994L))?.TextValue;

    public override bool Validate(ApplicationContext context, PluginWeb_File file, out string message)
    {
        message = string.Empty;
        return false;
    }

    public override bool IsRequiredFor(List<PluginWeb_Folder> folders, PluginWeb_File file) => false;

    /// <summary>
    /// Returns true at the first session file whose discipline property has non-whitespace text;
    /// with no files, or only blank or missing values, it returns false.
    /// </summary>
    public override bool IsAvailable(ApplicationContext context)
    {
        PluginWeb_Property property = null;
        foreach (PluginWeb_File file in context.GetUploadSession().Files)
        {
            PluginWeb_Property candidate = file.GetPropertyIfExists(GetDefinitionId());
            property = candidate;
            if (property == null) continue;
            if (!string.IsNullOrWhiteSpace(property.TextValue))
            {
                return true;
            }
        }
        return false;
    }

    public override void ApplyValues(ApplicationContext context, List<PluginWeb_File> files)
    {
        PluginWeb_DisciplineSelection selection = context.GetUploadSession().Settings.GetDisciplineSelection();
        // With no discipline selection saved in the settings, no file is changed.
        if (selection == null) return;
        foreach (PluginWeb_File file in files)
        {
            PluginWeb_Property property = FindProperty(file);
            if (property == null) continue;
            // A constant discipline overrides mapping. Otherwise a non-blank selection.Discipline
            // is mapped per file through its NativeFileGuid. If neither applies, the existing
            // TextValue is left alone. For example, with ConstantDiscipline false and Discipline
            // blank, nothing is written.
            if (selection.ConstantDiscipline)
            {
                property.TextValue = selection.ConstantValueDiscipline;
                continue;
            }
            if (!string.IsNullOrWhiteSpace(selection.Discipline))
            {
                property.TextValue = context.GetDisciplineMapper().MapDiscipline(file.NativeFileGuid, selection.Discipline);
            }
        }
    }

    protected override bool TrySetValue(ApplicationContext context, PluginWeb_File file, PluginWeb_Property property, object value, ref string message)
    {
        if (property == null)
        {
            // The failure message embeds the file's NativeCadName between two resolved strings.
            message = StringResolver.ResolveString(194165250) + file.NativeCadName + StringResolver.ResolveString(194176071);
            return false;
        }
        // Convert.ToString returns an empty string for a null object, so a null value stores ""
        // rather than null.
        property.TextValue = Convert.ToString(value);
        return true;
    }

    public override string GetFileValue(PluginWeb_File file) => GetDisciplineValue(file);

    public override bool CanApply(ApplicationContext context, List<PluginWeb_File> files) => true;
}

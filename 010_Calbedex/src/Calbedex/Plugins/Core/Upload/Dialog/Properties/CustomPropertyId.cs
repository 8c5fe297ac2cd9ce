using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.Upload.Dialog.Properties
{
    /// <summary>
    /// Values run from -998 up to -985, one step apart. Discipline (-994) is the id hardcoded in
    /// DisciplinePropertyProvider.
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

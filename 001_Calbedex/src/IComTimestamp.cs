/*
 * COM interface that sets and reads a single unsigned 64-bit time value on a native object.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.Interop;
using Autodesk.Navisworks.Api.Interop.ComApi;
using Autodesk.Navisworks.Api.Plugins;
using Calbedex.Plugins.Core.Client.Shared.Models;
using ClashResult = Autodesk.Navisworks.Api.Clash.ClashResult;
using ComboBox = System.Windows.Controls.ComboBox;
using ComboBoxItem = System.Windows.Controls.ComboBoxItem;
using Point = System.Windows.Point;
using Window = System.Windows.Window;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000000050000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
interface IComTimestamp
{
    /// <summary>
    /// time is passed by value, and because there is no PreserveSig, a failing HRESULT throws.
    /// </summary>
    void SetTime(ulong time);
    /// <summary>
    /// time is passed as a pointer to the caller's ulong, and a failing HRESULT throws here as
    /// well.
    /// </summary>
    void GetTime([In] ref ulong time);
}

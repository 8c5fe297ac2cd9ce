/*
 * Cursor that is stepped with MoveNext, read as untyped objects through GetCurrent and released
 * with Close.
 */
using System.Windows.Controls;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.Interop.ComApi;

internal interface IIterableCursor
{
    bool MoveNext();

    object GetCurrent();

    void Close();
}

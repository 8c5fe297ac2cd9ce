/*
 * Assigns one or several string values to a file handle; IsAssigned checks by name.
 */
using System.Collections.Generic;

internal interface IPropertyAssigner {
    void AssignValue(FileHandle file, string value);
    void AssignValues(FileHandle file, IEnumerable<string> values);
    bool IsAssigned(string name);
}

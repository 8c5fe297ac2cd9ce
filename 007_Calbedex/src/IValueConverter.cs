using System;
using System.Collections.Generic;
using System.IO;

internal interface IValueConverter<T>
{
    string Format(T value);
    /// <summary>
    /// Parse accepts any object, not only a string made by Format.
    /// </summary>
    T Parse(object value);
}

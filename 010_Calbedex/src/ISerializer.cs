using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

internal interface ISerializer<T>
{
    string Serialize(T value);
    T Deserialize(object value);
}

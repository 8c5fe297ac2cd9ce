using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

internal interface IValueStore
{
    string GetValue();
    void SetValue(string value);
}

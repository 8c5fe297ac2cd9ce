using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

internal interface IServiceLocator
{
    T GetService<T>(string name);
}

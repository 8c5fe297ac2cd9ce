using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

public interface IAdapterFactory
{
    ICadView CreateAdapter(ISessionHost host);
}

using System;
using System.Collections.Generic;
using System.ComponentModel;

internal interface INamedObject {
    string GetName();
    void SetName(string name);
}

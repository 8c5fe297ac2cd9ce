using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

public interface IRangeSource : INamedEntity
{
    Vector33 GetMinimum();
    Vector33 GetMaximum();
    double GetScale();
    bool IsInverted();
}

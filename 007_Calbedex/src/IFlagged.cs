using System;
using System.Collections.Generic;
using System.IO;

public interface IFlagged
{
    bool IsVisibleFlag();
    void SetVisibleFlag(bool value);
    bool IsLockedFlag();
    void SetLockedFlag(bool value);
    bool IsSelectedFlag();
    void SetSelectedFlag(bool value);
}

using System;
using System.Collections.Generic;
using System.ComponentModel;

public interface IFlagSet
{
    bool IsSelected();

    void SetSelected(bool value);

    bool IsExpanded();

    void SetExpanded(bool value);

    bool IsVisible();

    void SetVisible(bool value);
}

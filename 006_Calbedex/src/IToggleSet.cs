using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

public interface IToggleSet
{
  bool IsEnabled();

  void SetEnabled(bool value);

  bool IsVisible();

  void SetVisible(bool value);

  bool IsLocked();

  void SetLocked(bool value);
}

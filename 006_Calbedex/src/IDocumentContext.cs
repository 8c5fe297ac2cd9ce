using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

interface IDocumentContext : System.IDisposable
{
  ICommandRunner GetSession();

  bool IsOpen();

  IProjectSession GetProjectSession();

  bdf GetBinding();

  void Open();

  void Save();

  bool HasChanges();

  bool CanHandle(aly item);

  string GetUserName();

  void FillList(ref List<CommandModule> modules);

  nint GetHandle();
}

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

public interface IRegistrationService
{
  void Register(IProjectSession session);

  void Unregister();
}

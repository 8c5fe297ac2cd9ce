using System;
using System.Collections.Generic;
using System.ComponentModel;

public interface IUserProvider {
    EntityId GetCurrentUser();
}

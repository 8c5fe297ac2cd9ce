using System;
using System.Collections.Generic;
using System.Reflection;

internal sealed class ProjectContextState : ApiResponse
{
    public UserAccount Project;
}

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

sealed class ProjectAccessList : bmr
{
  public List<aiq> AccessibleProjects;
}

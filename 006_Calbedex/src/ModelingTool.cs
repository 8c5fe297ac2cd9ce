using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

enum ModelingTool
{
  Revit = 1,
  ArchiCAD = 2,
  Navisworks = 3,
  Tekla = 4,
}

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

public interface IMetadataHolder
{
  BuildingBaseId? GetLevel();

  void SetLevel(BuildingBaseId? level);

  List<IModelFileInfo> GetFiles();

  string GetCode();
}

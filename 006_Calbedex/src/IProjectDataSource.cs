using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

public interface IProjectDataSource
{
  List<FmBuildingModel> GetModels();

  void SetPage(int page);

  bool Validate(box item);

  ky LoadByIds(List<long> ids);

  List<bvf> FindAllByKey(string key);

  bvf FindByKey(string key);
}

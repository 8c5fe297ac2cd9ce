using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

public interface IProjectRepository
{
  List<string> GetNames(long projectId, awl kind);

  awk FindItem(long projectId, string key);

  List<qs> GetLinks(long projectId);

  ad FindParent(long projectId, long? parentId);

  List<ot> GetAll();

  void Delete(string id);

  void Insert(string id, long projectId, string name, ScanType scanType, DateTime date, auf state);

  car GetRecord(long projectId, string key);

  List<car> GetRecords(long projectId);

  List<qs> GetLinksByName(long projectId, string name);

  List<CalbedexLevel> QueryBatch(long projectId, List<aca> items);

  au CreateEntry(string name, List<string> values, string description, long projectId, bool overwrite);

  bcn GetEntry(long projectId, string key);

  List<bcn> GetEntries(long projectId, string key);

  bgh Assign(long projectId, avj item, string key);

  bgh Assign(long projectId, auq item);

  List<akh> GetHistory(long projectId);
}

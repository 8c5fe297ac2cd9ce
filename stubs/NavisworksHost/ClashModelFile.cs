// Part of the model file for the comments and clash jobs, written for this project: the items' guid
// and hidden flag where the file gives them ("guid", "hidden" beside "name"), and the clash tests ("clashTests": name, guid,
// tolerance, type, status, lastRun, results; a result has name, guid, status, distance, center and
// the guids of its two items; {"group": name, "results": [...]} is a group of results).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Newtonsoft.Json.Linq;

namespace NavisworksHost
{
    public static class ClashModelFile
    {
        public static void Load(JObject root, Document document)
        {
            var byGuid = new Dictionary<string, ModelItem>();
            int i = 0;
            foreach (JObject model in root["models"] ?? new JArray())
            {
                Mark(document.Models[i++].RootItem, model, byGuid);
            }
            var tests = ((DocumentClash)document.Clash).TestsData.Value.TestsRoot.Children;
            foreach (JObject test in root["clashTests"] ?? new JArray())
            {
                var clashTest = new ClashTest
                {
                    DisplayName = (string)test["name"],
                    Guid = Guid.Parse((string)test["guid"] ?? Guid.NewGuid().ToString()),
                    Tolerance = (double?)test["tolerance"] ?? 0,
                    TestType = (ClashTestType)Enum.Parse(typeof(ClashTestType), (string)test["type"] ?? "Hard"),
                    Status = (ClashTestStatus)Enum.Parse(typeof(ClashTestStatus), (string)test["status"] ?? "Ok"),
                    LastRun = (DateTime?)test["lastRun"],
                };
                ReadResults(test["results"], clashTest.Children, byGuid);
                tests.Add(clashTest);
            }
        }

        private static void Mark(ModelItem item, JObject data, Dictionary<string, ModelItem> byGuid)
        {
            if (data["guid"] != null)
            {
                item.InstanceGuid = Guid.Parse((string)data["guid"]);
                byGuid[(string)data["guid"]] = item;
            }
            item.IsHidden = (bool?)data["hidden"] ?? item.IsHidden;
            int k = 0;
            foreach (JObject child in data["items"] ?? new JArray())
            {
                Mark(item.Children[k++], child, byGuid);
            }
        }

        private static void ReadResults(JToken results, List<SavedItem> into, Dictionary<string, ModelItem> byGuid)
        {
            foreach (JObject json in results ?? new JArray())
            {
                if (json["group"] != null)
                {
                    var group = new ClashResultGroup { DisplayName = (string)json["group"] };
                    ReadResults(json["results"], group.Children, byGuid);
                    into.Add(group);
                    continue;
                }
                var result = new ClashResult
                {
                    DisplayName = (string)json["name"],
                    Status = (ClashResultStatus)Enum.Parse(typeof(ClashResultStatus), (string)json["status"] ?? "New"),
                    Distance = (double?)json["distance"] ?? 0,
                };
                double[] center = json["center"]?.ToObject<double[]>() ?? new double[3];
                result.Center = new Point3D(center[0], center[1], center[2]);
                string[] items = json["items"]?.ToObject<string[]>() ?? new string[0];
                result.Selection1.AddRange(items.Take(1).Where(byGuid.ContainsKey).Select(g => byGuid[g]));
                result.Selection2.AddRange(items.Skip(1).Where(byGuid.ContainsKey).Select(g => byGuid[g]));
                into.Add(result);
            }
        }
    }
}

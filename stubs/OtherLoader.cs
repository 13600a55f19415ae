// Stand-in for OtherLoader (h3vr.otherloader): it finds and records mods' asset bundles; making items of them is the game's.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OtherLoader;

public class OtherLoader
{
    public static readonly Dictionary<string, List<string>> LoadedBundles = new();

    public static void RegisterDirectLoad(string folderPath, string guid, string dependancies, string loadFirst, string loadAny, string loadLast)
    {
        if (!LoadedBundles.ContainsKey(guid)) LoadedBundles[guid] = new();
        foreach (string bundle in string.Join(",", loadFirst, loadAny, loadLast).Split(',').Where(b => b != ""))
        {
            string path = Path.Combine(folderPath, bundle);
            if (!File.Exists(path)) throw new FileNotFoundException("OtherLoader: no asset bundle " + path, path);
            LoadedBundles[guid].Add(path);
        }
    }
}

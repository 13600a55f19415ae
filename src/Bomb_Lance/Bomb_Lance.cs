/*
 * Registers the plugin's own folder with OtherLoader as a direct-load source when BepInEx wakes
 * the plugin, so its content loads from beside the DLL.
 */
using BepInEx;
using OtherLoader;

using System.IO;
using System.Reflection;
using UnityEngine;

namespace BridaRex.Bomb_Lance
{
    [BepInPlugin("BridaRex.Bomb_Lance", "Bomb_Lance", "1.0.2")]
    [BepInProcess("h3vr.exe")]
    [BepInDependency("h3vr.otherloader", "1.3.0")]
    public class Bomb_LancePlugin : BaseUnityPlugin
    {
        /// <summary>
        /// Resolved once from the running assembly's location, so assets are found wherever the
        /// plugin was installed.
        /// </summary>
        private static readonly string BasePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        private void Awake()
        {
            LoadAssets();
        }
		
        private void LoadAssets() => OtherLoader.OtherLoader.RegisterDirectLoad(BasePath, "BridaRex.Bomb_Lance", "", "", "bridarex-bomblance", "");
    }
}

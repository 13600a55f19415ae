// Stand-in for BepInEx, the game's plug-in loader: the plug-in base class and its attributes.
using System;
using UnityEngine;

namespace BepInEx;

public abstract class BaseUnityPlugin : MonoBehaviour { }

public class BepInPlugin : Attribute
{
    /// <summary>
    /// Arguments are dropped; BepInEx keeps them.
    /// </summary>
    public BepInPlugin(string GUID, string Name, string Version) { }
}

public class BepInProcess : Attribute
{
    public BepInProcess(string ProcessName) { }
}

public class BepInDependency : Attribute
{
    public BepInDependency(string DependencyGUID, string MinimumDependencyVersion) { }
}

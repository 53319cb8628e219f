// Stand-in for BepInEx, the plugin loader.
using System;
using UnityEngine;

namespace BepInEx
{
    public class BaseUnityPlugin : MonoBehaviour { }

    public class BepInPlugin : Attribute
    {
        /// <summary>
        /// Discards all three arguments, unlike BepInEx.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version) { }
    }

    public class BepInDependency : Attribute
    {
        public BepInDependency(string DependencyGUID) { }
    }
}

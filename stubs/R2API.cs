// Stand-in for R2API, the modding library.
using System;
using System.Reflection;
using RoR2;
using UnityEngine;

namespace R2API
{
    public class R2APISubmoduleDependency : Attribute
    {
        public R2APISubmoduleDependency(params string[] submodules) { }
    }

    public static class PrefabAPI { }
    public static class SurvivorAPI { }
    public static class ResourcesAPI { }

    public class AssetBundleResourcesProvider
    {
        public AssetBundleResourcesProvider(string modPrefix, AssetBundle bundle) { }
    }

    public static class LoadoutAPI
    {
        public struct SkinDefInfo
        {
            public SkinDef[] BaseSkins;
            public Sprite Icon;
            public GameObject RootObject;
            public CharacterModel.RendererInfo[] RendererInfos;
            public SkinDef.MeshReplacement[] MeshReplacements;
            public SkinDef.GameObjectActivation[] GameObjectActivations;
            public SkinDef.ProjectileGhostReplacement[] ProjectileGhostReplacements;
            public SkinDef.MinionSkinReplacement[] MinionSkinReplacements;
            public string Name, NameToken, UnlockableName;
        }

        /// <summary>
        /// Unlike R2API, which also sets them, this stub drops ProjectileGhostReplacements,
        /// MinionSkinReplacements and UnlockableName and copies only the other fields.
        /// </summary>
        public static SkinDef CreateNewSkinDef(SkinDefInfo skin) => new SkinDef
        {
            name = skin.Name,
            nameToken = skin.NameToken,
            icon = skin.Icon,
            baseSkins = skin.BaseSkins,
            rootObject = skin.RootObject,
            gameObjectActivations = skin.GameObjectActivations,
            rendererInfos = skin.RendererInfos,
            meshReplacements = skin.MeshReplacements
        };
    }
}

namespace R2API.Utils
{
    public static class Reflection
    {
        private const BindingFlags StaticFields = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T GetFieldValue<T>(Type type, string name) => (T)type.GetField(name, StaticFields).GetValue(null);
        public static void SetFieldValue<T>(Type type, string name, T value) => type.GetField(name, StaticFields).SetValue(null, value);
    }
}

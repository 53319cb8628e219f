// Stand-in for Risk of Rain 2 (RoR2) and its MonoMod hooks (On.RoR2).
using UnityEngine;

namespace RoR2
{
    public enum SurvivorIndex
    {
        Croco
    }

    public class SurvivorDef
    {
        public GameObject bodyPrefab;
    }

    public class ModelSkinController : MonoBehaviour
    {
        public SkinDef[] skins;
    }

    public class CharacterModel : MonoBehaviour
    {
        public RendererInfo[] baseRendererInfos;

        public struct RendererInfo
        {
            public Material defaultMaterial;
            public UnityEngine.Rendering.ShadowCastingMode defaultShadowCastingMode;
            public bool ignoreOverlays;
            public Renderer renderer;
        }
    }

    public class SkinDef : UnityEngine.Object
    {
        public SkinDef[] baseSkins;
        public Sprite icon;
        public string nameToken;
        public GameObject rootObject;
        public GameObjectActivation[] gameObjectActivations;
        public CharacterModel.RendererInfo[] rendererInfos;
        public MeshReplacement[] meshReplacements = { };

        public struct GameObjectActivation
        {
            public GameObject gameObject;
            public bool shouldActivate;
        }

        public struct MeshReplacement
        {
            public Mesh mesh;
            public Renderer renderer;
        }

        public struct ProjectileGhostReplacement { }
        public struct MinionSkinReplacement { }
    }

    public static class BodyCatalog
    {
        internal static GameObject[] bodyPrefabs;
        internal static SkinDef[][] skins;

        public static int FindBodyIndex(GameObject bodyPrefab) => System.Array.IndexOf(bodyPrefabs, bodyPrefab);
        /// <summary>
        /// An out-of-range index, such as -1 from an unknown prefab, throws here, where RoR2
        /// returns an empty array.
        /// </summary>
        public static SkinDef[] GetBodySkins(int bodyIndex) => skins[bodyIndex];
    }

    public static class SurvivorCatalog
    {
        private static SurvivorDef[] survivorDefs;

        public static SurvivorDef GetSurvivorDef(SurvivorIndex survivorIndex) => survivorDefs[(int)survivorIndex];
        /// <summary>
        /// Hands Build to any hook set in On.RoR2.SurvivorCatalog.Init as its original, else runs
        /// Build alone.
        /// </summary>
        public static void Init() => (On.RoR2.SurvivorCatalog.Init ?? (orig => orig()))(Build);

        /// <summary>
        /// Builds fixed catalogs: Commando and Croco bodies, one Croco skin.
        /// </summary>
        private static void Build()
        {
            var commando = new GameObject();
            commando.AddComponent<CharacterModel>().baseRendererInfos = new[] { new CharacterModel.RendererInfo { defaultMaterial = new Material() } };
            Resources.objects["Prefabs/CharacterBodies/CommandoBody"] = commando;
            var croco = new GameObject();
            var skins = croco.AddComponent<ModelSkinController>().skins = new[] { new SkinDef { name = "skinCrocoDefault" } };
            for (var i = 0; i < 4; i++)
            {
                croco.components.Add(new GameObject().AddComponent<Renderer>());
            }
            survivorDefs = new[] { new SurvivorDef { bodyPrefab = croco } };
            BodyCatalog.bodyPrefabs = new[] { commando, croco };
            BodyCatalog.skins = new[] { new SkinDef[0], skins };
        }
    }
}

namespace On.RoR2
{
    public static class SurvivorCatalog
    {
        public delegate void orig_Init();
        public delegate void hook_Init(orig_Init orig);

        public static hook_Init Init;
    }
}

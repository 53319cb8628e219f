/*
 * Loads an embedded asset bundle once, then waits for the game's survivor catalog to finish
 * initializing before adding a new skin to the Croco survivor's body. The skin copies a material
 * from the Commando body, swaps in textures from the bundle, replaces one renderer's mesh and
 * hides another renderer's object. The enlarged skin array is then written back into BodyCatalog's
 * private skins table through reflection, so the catalog lists the same skins as the model.
 */
using BepInEx;
using R2API;
using RoR2;
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Path = System.IO.Path;
using R2API.Utils;

namespace BrachMod
{
    [R2APISubmoduleDependency(nameof(PrefabAPI), nameof(LoadoutAPI), nameof(SurvivorAPI), nameof(ResourcesAPI))] 
    [BepInDependency("com.bepis.r2api")]
    [BepInPlugin("com.Garterio.BrachydiosAcrid", "BrachydiosAcrid", "1.0.0")]
    public class BrachMod : BaseUnityPlugin
    {
        /// <summary>
        /// Static, with the null check in Awake, so the bundle is loaded at most once even if Awake
        /// runs again.
        /// </summary>
        public static AssetBundle MainAssetBundle = null;
        public static AssetBundleResourcesProvider Provider;

        private void Awake()
        {
            if (MainAssetBundle == null)
            {
                using (var assetStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("BrachMod.brach"))
                {
                    MainAssetBundle = AssetBundle.LoadFromStream(assetStream);
                    Provider = new AssetBundleResourcesProvider("@BrachMod", MainAssetBundle);
                }
            }
            // orig() runs first so the survivor definitions exist before AddBrach looks up Croco.
            On.RoR2.SurvivorCatalog.Init += orig =>
            {
                orig();
                AddBrach();
            };
        }

        private void AddBrach()
        {
            // The prefab is changed in place, so bodies spawned from it later carry the extended
            // skin list.
            GameObject bodyPrefab = SurvivorCatalog.GetSurvivorDef(SurvivorIndex.Croco).bodyPrefab;
            // Passing true includes inactive renderers, and the fixed indexes 2 and 3 below depend
            // on this ordering.
            Renderer[] renderers = bodyPrefab.GetComponentsInChildren<Renderer>(true);
            ModelSkinController skinController = bodyPrefab.GetComponentInChildren<ModelSkinController>();
            // Instantiate makes a copy, so the edits below leave Commando's own material
            // unchanged.
            Material material = UnityEngine.Object.Instantiate<Material>(Resources.Load<GameObject>("Prefabs/CharacterBodies/CommandoBody").GetComponentInChildren<CharacterModel>().baseRendererInfos[0].defaultMaterial);
            material.SetColor("_Color", Color.white);
            // The bundle's standard shader property names (_MainTex, _EmissionMap, _BumpMap) are
            // mapped onto the copied shader's own property names.
            material.SetTexture("_MainTex", MainAssetBundle.LoadAsset<Material>("BrachMat").GetTexture("_MainTex"));
            material.SetColor("_EmColor", Color.white);
            material.SetFloat("_EmPower", 0);
            material.SetTexture("_EmTex", MainAssetBundle.LoadAsset<Material>("BrachMat").GetTexture("_EmissionMap"));
            material.SetFloat("_NormalStrength", 1);
            material.SetTexture("_NormalTex", MainAssetBundle.LoadAsset<Material>("BrachMat").GetTexture("_BumpMap"));
            // Using skins[0] as the base skin means renderers not listed here keep that skin's
            // setup.
            LoadoutAPI.SkinDefInfo skinDefInfo = new LoadoutAPI.SkinDefInfo
            {
                Icon = MainAssetBundle.LoadAsset<Sprite>("icon"),
                Name = "BrachMod",
                NameToken = "Brachydios",
                RootObject = skinController.gameObject,
                BaseSkins = new SkinDef[]
                {
                    skinController.skins[0]
                },
                UnlockableName = "",
                GameObjectActivations = new SkinDef.GameObjectActivation[]
                {
                    new SkinDef.GameObjectActivation
                    {
                        gameObject = renderers[3].gameObject,
                        shouldActivate = false
                    }
                },
                RendererInfos = new CharacterModel.RendererInfo[]
                {
                    new CharacterModel.RendererInfo
                    {
                        defaultMaterial = material,
                        defaultShadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On,
                        ignoreOverlays = false,
                        renderer = renderers[2]
                    }
                },
                MeshReplacements = new SkinDef.MeshReplacement[]
                {
                    new SkinDef.MeshReplacement
                    {
                        mesh = MainAssetBundle.LoadAsset<Mesh>("brachydios"),
                        renderer = renderers[2]
                    }
                },
                ProjectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[0],
                MinionSkinReplacements = new SkinDef.MinionSkinReplacement[0],
            };
            // Array.Resize allocates a new array, so BodyCatalog still holds the old one until it
            // is replaced below. If the controller had 2 skins, the length becomes 3 and the new
            // skin goes at index 2.
            Array.Resize(ref skinController.skins, skinController.skins.Length + 1);
            skinController.skins[skinController.skins.Length - 1] = LoadoutAPI.CreateNewSkinDef(skinDefInfo);
            SkinDef[][] skins = Reflection.GetFieldValue<SkinDef[][]>(typeof(BodyCatalog), "skins");
            // Only the Croco body's entry changes; the other bodies' skin arrays stay as they
            // were.
            skins[BodyCatalog.FindBodyIndex(bodyPrefab)] = skinController.skins;
            Reflection.SetFieldValue(typeof(BodyCatalog), "skins", skins);
        }
    }
}

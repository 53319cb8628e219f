// The host's part: BepInEx wakes the plugin, the game starts; prints Acrid's skins from BodyCatalog.
#:project src/BrachMod
using RoR2;
using UnityEngine;

// Comes before Init so the plugin's Awake runs before the catalog is built.
new GameObject().AddComponent<BrachMod.BrachMod>();
SurvivorCatalog.Init();
foreach (var skin in BodyCatalog.GetBodySkins(BodyCatalog.FindBodyIndex(SurvivorCatalog.GetSurvivorDef(SurvivorIndex.Croco).bodyPrefab)))
{
    Console.WriteLine($"{skin.name} {skin.nameToken} {skin.icon?.name} {skin.meshReplacements?.FirstOrDefault().mesh?.name}".TrimEnd());
}

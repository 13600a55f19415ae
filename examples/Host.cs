#:project ../src/Bomb_Lance/Bomb_Lance.csproj
// Starts the plug-in as BepInEx would and prints what OtherLoader loaded for it.
using BridaRex.Bomb_Lance;
using UnityEngine;

// AddComponent here never calls Awake, so it is sent by hand.
new GameObject().AddComponent<Bomb_LancePlugin>().gameObject.SendMessage("Awake");
OtherLoader.OtherLoader.LoadedBundles["BridaRex.Bomb_Lance"].ForEach(bundle => Console.WriteLine("loaded " + bundle));

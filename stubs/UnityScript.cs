// Stand-in for the namespace UnityScript.Lang, written for this project: several src files name it and none uses it.
// Game.csproj compiles this file into the game's own assembly, where C# sees an empty namespace.
namespace UnityScript.Lang {
}

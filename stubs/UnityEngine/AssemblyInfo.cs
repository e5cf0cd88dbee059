// Stand-in for the game engine (UnityEngine): lets the plug-in stand-ins read what a WWWForm holds.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Plugins")]

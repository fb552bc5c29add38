// Stand-in for the Uniblocks voxel engine: the world's name, and saving, which writes the world's
// folder <persistentDataPath>/Worlds/<WorldName>/ with a small file so the saved-worlds list finds
// it. No terrain is made: the game's scenes give a flat ground instead. Also ExampleInventory's held
// block.
using System;
using System.IO;
using UnityEngine;

namespace Uniblocks
{
	public class Engine : MonoBehaviour
	{
		public static string WorldName;

		// The name of the world in use.
		public string lWorldName => WorldName;

		public static void SetWorldName (string worldName) => WorldName = worldName;

		public static void SaveWorld ()
		{
			string folder = Application.persistentDataPath + "/Worlds/" + WorldName + "/";
			Directory.CreateDirectory (folder);
			File.WriteAllText (folder + "world.txt", WorldName + " saved " + DateTime.Now.ToString ("u") + "\n");
		}

		public static void SaveWorldInstant () => SaveWorld ();
	}

	public static class ExampleInventory
	{
		public static ushort HeldBlock;
	}
}

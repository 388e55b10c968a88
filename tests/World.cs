using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class World {
	public const float Frame = 1f / 30;
	static readonly string shipped = Resources.folder;

	/// <summary>The managers' statics as at a first start, and the shipped Resources folder.</summary>
	public static void Reset () {
		Resources.folder = shipped;
		HeroManager.currentIndex = HeroManager.nextIndex = 0;
		HeroManager.heroList = null;
		HeroManager.heroDataList = null;
		HeroManager.newestHero = null;
		BuildingManager.currentIndex = BuildingManager.nextIndex = 0;
		BuildingManager.buildingList = null;
		BuildingManager.newestBuilding = null;
		foreach (var (field, value) in new[] { ("xVal", -2), ("zVal", 1), ("xOffset", 0), ("zOffset", -1) }) {
			typeof (BuildingManager).GetField (field, BindingFlags.Static | BindingFlags.NonPublic).SetValue (null, value);
		}
	}

	/// <summary>A fresh world, the example's show scene and its first frame.</summary>
	public static GameController Show () {
		Reset ();
		GameController controller = Program.BuildShow ();
		Engine.RunFrame (Frame);
		return controller;
	}

	public static void Run (float seconds) {
		for (int frame = 0; frame < Math.Round (seconds / Frame); frame++) {
			Engine.RunFrame (Frame);
		}
	}

	public static void Until (Func<bool> done) {
		for (int frame = 0; !done (); frame++) {
			Assert.True (frame < 6000, "never reached");
			Engine.RunFrame (Frame);
		}
	}

	public static void Near (float x, float y, float z, Vector3 actual) {
		Assert.True (Math.Abs (x - actual.x) < 0.01 && Math.Abs (y - actual.y) < 0.01 && Math.Abs (z - actual.z) < 0.01,
			$"expected ({x}, {y}, {z}), got ({actual.x}, {actual.y}, {actual.z})");
	}

	public static float Distance (Vector3 a, Vector3 b) {
		Vector3 d = a - b;
		return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
	}

	/// <summary>Writes a plist of string and integer keys, in the order given, as the parsers read them.</summary>
	public static string Write (string folder, string path, params (string key, object value)[] pairs) {
		string file = Path.Combine (folder, path);
		Directory.CreateDirectory (Path.GetDirectoryName (file));
		File.WriteAllText (file, "<plist>\n<dict>\n" + string.Concat (pairs.Select (pair => {
			string type = pair.value is string ? "string" : "integer";
			return $"\t<key>{pair.key}</key>\n\t<{type}>{pair.value}</{type}>\n";
		})) + "</dict>\n</plist>\n");
		return file;
	}
}

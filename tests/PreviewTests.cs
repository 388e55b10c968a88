/*
 * Drives the preview scene built by Program.BuildPreview through World's frame loop and checks
 * what the managers' static lists hold afterward. The first test uses a temporary index naming
 * building 2 and hero 3, and checks where the newest pieces wait and how far the two rigs turned.
 * The second uses a URL the test expects cannot be fetched.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PreviewTests {

	[Fact]
	public void PreviewAddsTheNewestHeroAndBuildingAndTurnsItsRigs () {
		World.Reset ();
		string index = World.Write (Directory.CreateTempSubdirectory ().FullName, "WorldData.xml", ("nextBuilding", 2), ("nextHero", 3));
		PreviewController preview = Program.BuildPreview (new Uri (index).AbsoluteUri);
		preview.LoadDataEvent ();
		World.Run (10);

		Assert.Equal ("3", Assert.Single (HeroManager.heroList).data.index);
		Building newest = Assert.Single (BuildingManager.buildingList);
		World.Near (-5000, 0, 0, newest.transform.position);
		Assert.Equal (4.8265, newest.front.transform.localScale.z, 0.001);
		Assert.Equal (120, preview.buildingCamHolder.transform.eulerAngles.y, 0.5);
		// Up at 4 degrees a second to +30 at 7.5 s, then back down.
		Assert.Equal (20, preview.heroCamHolder.transform.eulerAngles.y, 0.5);
	}

	[Fact]
	public void AnIndexThatCannotBeFetchedLogsTheErrorAndAddsNothing () {
		World.Reset ();
		TextWriter output = Console.Out;
		StringWriter log = new StringWriter ();
		// Console output is captured because Debug.Log writes to Console; the finally restores it
		// even when the preview throws.
		Console.SetOut (log);
		try {
			Program.BuildPreview (new Uri (Path.Combine (Path.GetTempPath (), "missing", "WorldData.xml")).AbsoluteUri).LoadDataEvent ();
			World.Run (1);
		} finally {
			Console.SetOut (output);
		}

		Assert.Contains ("WWW Error: ", log.ToString ());
		Assert.Null (HeroManager.heroList);
		Assert.Null (BuildingManager.buildingList);
	}
}

/*
 * Plays the example's show scene through the engine's frame loop and checks what the managers
 * load, and how panels, cameras, heroes and buildings behave over play time. Most tests start from
 * World.Show, which resets the managers' statics, builds the scene and runs one frame. The others
 * first set static indexes or a temporary Resources folder and call a manager's loader themselves,
 * or build a lone component. Because the tests share that static state, they rely on World's
 * assembly attribute, which runs them one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShowTests {
	/// <summary>
	/// Spacing between neighbouring building spots; positions are checked as whole multiples of it,
	/// e.g. spot (-2, 1) is x = -95.16, z = 47.58.
	/// </summary>
	const float Cell = 47.58f;

	[Fact]
	public void StartLoadsTheWorldAndPlaysTheFirstPanel () {
		GameController controller = World.Show ();

		// The counts are those the test expects from the shipped Resources folder that Reset
		// restores.
		Assert.Equal (6, HeroManager.heroList.Count);
		Assert.Equal (5, BuildingManager.buildingList.Count);
		Assert.IsType<Panel_LBRotate> (controller.currentPanel);
		Assert.Equal (new[] { false, false, true, false }, new[] { controller.lbCam.enabled, controller.poseableCam.enabled, controller.rotatingCam.enabled, controller.heroCam.enabled });
	}

	[Fact]
	public void PanelsPlayInOrderWithTheirCamerasAndWrap () {
		GameController controller = World.Show ();
		// Each entry gives a panel type, the seconds it is expected to stay current, and the
		// camera expected on meanwhile; the thirteenth entry is Panel_LBRotate again, reached
		// after the twelve before it.
		var order = new (Type panel, float time, Camera camera)[] {
			(typeof (Panel_LBRotate), 6, controller.rotatingCam), (typeof (Panel_WorldRotate), 10, controller.rotatingCam),
			(typeof (Panel_HeroRun), 5, controller.heroCam), (typeof (Panel_Batman), 10, controller.poseableCam),
			(typeof (Panel_FlyForward), 8, controller.heroCam), (typeof (Panel_LBRotate), 6, controller.rotatingCam),
			(typeof (Panel_WorldRotate), 10, controller.rotatingCam), (typeof (Panel_DanceParty), 12, controller.poseableCam),
			(typeof (Panel_SlowWalk), 5, controller.heroCam), (typeof (Panel_Batman), 10, controller.poseableCam),
			(typeof (Panel_Fight), 8, controller.rotatingCam), (typeof (Panel_FlyOver), 5, controller.poseableCam),
			(typeof (Panel_LBRotate), 6, controller.rotatingCam) };
		// Records each panel with the play time it became current, starting with the one
		// World.Show left after its single frame.
		List<(Panel panel, float start)> played = new List<(Panel, float)> { (controller.currentPanel, Time.time) };

		while (true) {
			Panel panel = controller.currentPanel;
			// A new panel is detected by reference, so a fresh instance of a repeated type still
			// counts as the next entry.
			if (panel != played.Last ().panel) {
				played.Add ((panel, Time.time));
			}
			var expected = order [played.Count - 1];
			Assert.IsType (expected.panel, panel);
			Assert.True (expected.camera.enabled, panel + " shows another camera");
			foreach (Hero hero in HeroManager.heroList.Where (hero => !panel.heroes.Contains (hero))) {
				World.Near (8000, 0, 0, hero.transform.position);
			}
			// Stops before another frame once the last entry is seen, so the last panel's duration
			// is never measured.
			if (played.Count == order.Length) {
				break;
			}
			Engine.RunFrame (World.Frame);
		}
		for (int i = 0; i + 1 < order.Length; i++) {
			// The 0.05 s tolerance is a little over one 1/30 s frame, the resolution at which
			// start times are recorded.
			Assert.Equal (order [i].time, played [i + 1].start - played [i].start, 0.05);
		}
	}

	[Fact]
	public void TimedActionsFlyersAndRigsPlayInThePanels () {
		GameController controller = World.Show ();
		Transform rig = controller.rotatingCamHolder.transform;
		// The fifth hero of the first panel is expected to cover about 120 units in 3 s, i.e. 40 a
		// second, while the rig turns 6 degrees, 2 a second.
		Hero flyer = controller.currentPanel.heroes [4];
		Vector3 from = flyer.transform.position;
		World.Run (3);
		Assert.Equal (6, rig.eulerAngles.y, 0.1);
		Assert.Equal (120, World.Distance (from, flyer.transform.position), 2.0);

		World.Until (() => controller.currentPanel is Panel_HeroRun);
		// During the run panel the hero camera's holder is expected to be parented to that panel's
		// first hero.
		Assert.Same (controller.currentPanel.heroes [0].transform, controller.heroCamHolder.transform.parent);

		World.Until (() => controller.currentPanel is Panel_Batman);
		Animator batman = controller.currentPanel.heroes [0].GetComponent<Animator> ();
		// Until stops on the panel's first frame, so 4.9 s and then 0.2 s more bracket a trigger
		// change near 5 s into it.
		World.Run (4.9f);
		Assert.Equal ("Crouch", batman.trigger);
		World.Run (0.2f);
		Assert.Equal ("PowerUp", batman.trigger);

		World.Until (() => controller.currentPanel is Panel_FlyForward);
		flyer = controller.currentPanel.heroes [0];
		from = flyer.transform.position;
		World.Run (2);
		// 30 units in 2 s is 15 a second; the hero camera's holder is expected to sit on the
		// flyer.
		Assert.Equal (30, World.Distance (from, flyer.transform.position), 1.0);
		World.Near (flyer.transform.position.x, flyer.transform.position.y, flyer.transform.position.z, controller.heroCamHolder.transform.position);

		World.Until (() => controller.currentPanel is Panel_SlowWalk);
		List<Animator> joggers = controller.currentPanel.heroes.Skip (1).Select (hero => hero.GetComponent<Animator> ()).ToList ();
		// Triggers are cleared first, so the check sees only one set within the next 0.2 s, not
		// one left over.
		joggers.ForEach (jogger => jogger.trigger = null);
		World.Run (0.2f);
		Assert.All (joggers, jogger => Assert.Equal ("Jog", jogger.trigger));

		World.Until (() => controller.currentPanel is Panel_Fight);
		List<Animator> fighters = controller.currentPanel.heroes.Select (hero => hero.GetComponent<Animator> ()).ToList ();
		World.Run (1.1f);
		Assert.Equal (new[] { "PowerUp", "PassOut", "PassOut", "PassOut" }, fighters.Select (fighter => fighter.trigger));
		World.Run (2);
		Assert.Equal ("Win", fighters [0].trigger);
	}

	[Fact]
	public void BuildingsAreBuiltTexturedAndDropOntoTheSpiral () {
		World.Show ();
		List<Building> buildings = BuildingManager.buildingList;
		Assert.All (buildings, building => Assert.Equal (50, building.transform.position.y, 0.01));
		Assert.All (buildings, building => Assert.True (building.GetComponent<Rigidbody> ().useGravity));
		// Four seconds is enough to land: from y = 50 at 9.81 units/s² a fall takes about
		// √(100/9.81) ≈ 3.2 s, and Rigidbody.Fall clamps at y = 0.
		World.Run (4);

		// Expected spots in Cell units, in load order: down the x = -2 column from z = 1 to z =
		// -2, then one step to (-1, -2).
		int[,] spots = { { -2, 1 }, { -2, 0 }, { -2, -1 }, { -2, -2 }, { -1, -2 } };
		for (int i = 0; i < buildings.Count; i++) {
			World.Near (spots [i, 0] * Cell, 0, spots [i, 1] * Cell, buildings [i].transform.position);
			Assert.All (buildings [i].GetComponentsInChildren<Renderer> (), renderer => Assert.True (renderer.enabled));
			Assert.NotNull (buildings [i].front.GetComponent<Renderer> ().material.GetTexture ("_MainTex"));
		}
		// The expected values are tied: the top's height 30.67 is ten times the front's z scale
		// 3.0667, and the left side sits at half that, 15.33.
		Building threeFloors = buildings [0];
		Assert.Equal (3.0667, threeFloors.front.transform.localScale.z, 0.001);
		Assert.Equal (15.33, threeFloors.left.transform.localPosition.y, 0.01);
		Assert.Equal (30.67, threeFloors.top.transform.localPosition.y, 0.01);
	}

	[Fact]
	public void HeroesGetTheirPrefabAndTextureAndWaitInLimbo () {
		GameController controller = World.Show ();

		foreach (Hero hero in HeroManager.heroList) {
			// Gender M picks boyHero, any other girlHero, and size L appends Large; e.g. F with L
			// gives girlHeroLarge(Clone), the suffix Instantiate adds.
			string prefab = (hero.data.gender == "M" ? "boyHero" : "girlHero") + (hero.data.size == "L" ? "Large" : "");
			Assert.Equal (prefab + "(Clone)", hero.gameObject.name);
			Assert.NotNull (hero.mesh.GetComponent<Renderer> ().material.GetTexture ("_MainTex"));
			if (!controller.currentPanel.heroes.Contains (hero)) {
				World.Near (8000, 0, 0, hero.transform.position);
				Assert.Equal (180, hero.transform.eulerAngles.y, 0.01);
			}
		}
	}

	[Fact]
	public void HeroesOfAnotherGenderOrSizeGetNoPrefab () {
		World.Reset ();
		Program.BuildShow ();
		// The folder is repointed after the scene is built, so the loader finds only the three
		// hero files written below.
		Resources.folder = Directory.CreateTempSubdirectory ().FullName;
		foreach (var (id, gender, size) in new[] { (1, "X", "N"), (2, "M", "N"), (3, "F", "S") }) {
			World.Write (Resources.folder, $"Hero/{id}/HeroData.xml", ("gender", gender), ("index", id), ("name", "Hero"), ("power1", "P1"), ("power2", "P2"), ("size", size));
		}
		// nextIndex is set to 3 to match the three written ids; currentIndex stays 0 from Reset.
		HeroManager.nextIndex = 3;
		GameObject.FindGameObjectWithTag ("GameController").GetComponent<HeroManager> ().addPreviousHeroes ();

		Assert.Equal (new[] { "2" }, HeroManager.heroList.Select (hero => hero.data.index));
	}

	[Fact]
	public void NewBuildingPlaysItsIntroThenGoesHome () {
		World.Reset ();
		// With currentIndex 4 against the five buildings the shipped data yields, the test expects
		// the fifth to count as new and the first panel to be its intro.
		BuildingManager.currentIndex = 4;
		GameController controller = Program.BuildShow ();
		Engine.RunFrame (World.Frame);

		Assert.IsType<Panel_BuildingIntro> (controller.currentPanel);
		Building newest = BuildingManager.newestBuilding;
		World.Near (-5000, 0, 0, newest.transform.position);
		World.Near (-5000, 0, 0, controller.rotatingCamHolder.transform.position);
		// If the rig starts at 0, 120 degrees after 5 s is 24 a second; after 10.1 s in all the
		// intro is expected to have ended.
		World.Run (5);
		Assert.Equal (120, controller.rotatingCamHolder.transform.eulerAngles.y, 1.0);
		World.Run (5.1f);
		Assert.IsType<Panel_LBRotate> (controller.currentPanel);
		World.Near (-2 * Cell, 0, Cell, newest.transform.position);
	}

	[Fact]
	public void HeroIntroAndPanUpPlayAfterTheWorldLoaded () {
		GameController controller = World.Show ();

		// As LoadNextPanel hands over: the old panel is cleaned up, then the new one is created.
		controller.currentPanel.PanelCleanup ();
		controller.currentPanel = new Panel_HeroIntro ();
		Hero newest = HeroManager.newestHero;
		Assert.True (controller.heroCam.enabled);
		// The newest hero is expected at z = -15 and the hero camera's holder 9 units further
		// back, at z = -24.
		World.Near (0, 0, -15, newest.transform.position);
		World.Near (0, 0, -24, controller.heroCamHolder.transform.position);
		Assert.Equal ("Landing", newest.GetComponent<Animator> ().trigger);

		controller.currentPanel.PanelCleanup ();
		controller.currentPanel = new Panel_LBPanUp ();
		World.Near (8000, 0, 0, newest.transform.position);
		World.Near (0, 20, -40, controller.poseableCam.transform.position);
		// One second of pan-up is expected to raise the pose camera from y = 20 to 22, 2 units a
		// second.
		World.Run (1);
		World.Near (0, 22, -40, controller.poseableCam.transform.position);
	}

	[Fact]
	public void SpiralTurnsAtACornerAndStepsOutAtTheTopLeft () {
		World.Reset ();
		Program.BuildShow ();
		Resources.folder = Directory.CreateTempSubdirectory ().FullName;
		// Seventeen one-floor buildings carry the spiral past its corner and round to the top
		// left.
		for (int id = 1; id <= 17; id++) {
			World.Write (Resources.folder, $"Building/{id}/BuildingData.xml", ("floors", 1), ("index", id));
		}
		BuildingManager.nextIndex = 17;
		GameObject.FindGameObjectWithTag ("GameController").GetComponent<BuildingManager> ().addPreviousBuildings ();

		List<Building> buildings = BuildingManager.buildingList;
		// Index 3 is the corner (-2, -2), index 4 the turn to (-1, -2), and indexes 15 and 16 the
		// step out from (-2, 2) to (-3, 2); all stay at drop height 50 since no frame has run.
		World.Near (-2 * Cell, 50, -2 * Cell, buildings [3].transform.position);
		World.Near (-1 * Cell, 50, -2 * Cell, buildings [4].transform.position);
		World.Near (-2 * Cell, 50, 2 * Cell, buildings [15].transform.position);
		World.Near (-3 * Cell, 50, 2 * Cell, buildings [16].transform.position);
	}

	[Fact]
	public void RandomHeroesAreNeverDrawnTwice () {
		World.Show ();

		for (int draw = 0; draw < 100; draw++) {
			// Each of 100 draws of five from the six loaded heroes must yield five distinct ones.
			Assert.Equal (5, HeroManager.getRandomHeroes (5).Distinct ().Count ());
		}
	}

	[Fact]
	public void IndexesNotPastTheCurrentOnesLoadNothing () {
		World.Reset ();
		HeroManager.currentIndex = 6;
		BuildingManager.currentIndex = 5;
		GameController controller = Program.BuildShow ();
		Engine.RunFrame (World.Frame);

		Assert.Null (HeroManager.heroList);
		Assert.Null (BuildingManager.buildingList);
		Assert.IsType<Panel_LBRotate> (controller.currentPanel);
	}

	[Fact]
	public void HeroesByPowerAreTheLoadedHeroesWithThatPower () {
		World.Reset ();
		// Before any load the query is expected to give null, not an empty list.
		Assert.Null (HeroManager.getHeroesByPower (Constants.POWER_FLIGHT));
		World.Show ();

		Assert.Equal (new[] { "1", "4", "6" }, HeroManager.getHeroesByPower (Constants.POWER_FLIGHT).Select (hero => hero.data.index));
	}

	[Fact]
	public void RotatingCameraMovesToAPointAtItsOwnHeight () {
		RotatingCamera rig = new GameObject ("rig").AddComponent<RotatingCamera> ();
		// moveTo takes only x and z, so the rig's starting height 12 is expected to stay.
		rig.transform.position = new Vector3 (1, 12, 1);
		rig.moveTo (3, 4);
		World.Near (3, 12, 4, rig.transform.position);
	}
}

using UnityEngine;

/// <summary>
/// The start plays the host's part, since the engine's scenes are not written: it builds a scene
/// as the engine would load it, then runs frames of 1/30 s of play time without waiting on the
/// clock.
///   dotnet run --project example -- [seconds]                  the show
///   dotnet run --project example -- preview [url] [seconds]    the preview
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		bool preview = args.Length > 0 && args [0] == "preview";
		string seconds = preview ? (args.Length > 2 ? args [2] : "100") : (args.Length > 0 ? args [0] : "100");
		if (preview) {
			BuildPreview (args.Length > 1 ? args [1] : new System.Uri (System.IO.Path.Combine (Resources.folder, "WorldData.xml")).AbsoluteUri).LoadDataEvent ();
		} else {
			BuildShow ();
		}
		for (int frame = 0; frame < float.Parse (seconds) * 30; frame++) {
			Engine.RunFrame (1f / 30);
		}
	}

	/// <summary>
	/// The show's scene: the tagged controller object with its managers and prefabs, and the four
	/// cameras.
	/// </summary>
	public static GameController BuildShow () {
		GameObject holder = BuildController ();
		GameController controller = holder.GetComponent<GameController> ();
		controller.lbCam = new GameObject ("lbCam").AddComponent<Camera> ();
		controller.poseableCam = new GameObject ("poseableCam").AddComponent<Camera> ();
		controller.rotatingCamHolder = new GameObject ("rotatingCamHolder");
		controller.rotatingCam = Child (controller.rotatingCamHolder, "rotatingCam").AddComponent<Camera> ();
		controller.heroCamHolder = new GameObject ("heroCamHolder");
		controller.heroCam = Child (controller.heroCamHolder, "heroCam").AddComponent<Camera> ();
		return controller;
	}

	/// <summary>
	/// The preview's scene: the same controller object with a PreviewController and a disabled
	/// GameController, and the two camera rigs where the newest hero and building wait.
	/// </summary>
	public static PreviewController BuildPreview (string url) {
		GameObject holder = BuildController ();
		holder.GetComponent<GameController> ().enabled = false;
		PreviewController preview = holder.AddComponent<PreviewController> ();
		preview.dataURL = url;
		preview.heroCamHolder = new GameObject ("heroCamHolder");
		preview.heroCamHolder.transform.position = new Vector3 (8000, 0, 0);
		preview.buildingCamHolder = new GameObject ("buildingCamHolder");
		preview.buildingCamHolder.transform.position = new Vector3 (-5000, 0, 0);
		return preview;
	}

	static GameObject BuildController () {
		Engine.NewScene ();
		GameObject holder = new GameObject ("GameController");
		holder.tag = "GameController";
		holder.AddComponent<GameController> ();
		HeroManager heroManager = holder.AddComponent<HeroManager> ();
		RuntimeAnimatorController mecanim = new RuntimeAnimatorController ();
		RuntimeAnimatorController blender = new RuntimeAnimatorController ();
		heroManager.boyHero = HeroPrefab ("boyHero", mecanim, blender);
		heroManager.girlHero = HeroPrefab ("girlHero", mecanim, blender);
		heroManager.boyHeroLarge = HeroPrefab ("boyHeroLarge", mecanim, blender);
		heroManager.girlHeroLarge = HeroPrefab ("girlHeroLarge", mecanim, blender);

		Building building = new GameObject ("building").AddComponent<Building> ();
		building.gameObject.AddComponent<Rigidbody> ();
		building.top = Piece (building, "top");
		building.front = Piece (building, "front");
		building.back = Piece (building, "back");
		building.right = Piece (building, "right");
		building.left = Piece (building, "left");
		holder.AddComponent<BuildingManager> ().theBuilding = building;
		return holder;
	}

	static Hero HeroPrefab (string name, RuntimeAnimatorController mecanim, RuntimeAnimatorController blender) {
		Hero hero = new GameObject (name).AddComponent<Hero> ();
		hero.gameObject.AddComponent<Animator> ();
		hero.mecanimController = mecanim;
		hero.blenderController = blender;
		hero.mesh = Child (hero.gameObject, "mesh");
		hero.mesh.AddComponent<Renderer> ();
		hero.armature = Child (hero.gameObject, "armature");
		return hero;
	}

	static GameObject Piece (Building building, string name) {
		GameObject piece = Child (building.gameObject, name);
		piece.AddComponent<Renderer> ();
		return piece;
	}

	static GameObject Child (GameObject parent, string name) {
		GameObject child = new GameObject (name);
		child.transform.parent = parent.transform;
		return child;
	}
}

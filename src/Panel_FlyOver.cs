/*
 * Sets up a low shot looking up at a random intersection while three heroes fly over it. The
 * constructor first stores the intersection's x and z in fields. Hero1 to Hero3 read those fields
 * to place the fliers, so the fields must be set before the heroes are assigned.
 */
using UnityEngine;

public class Panel_FlyOver : Panel {

	/// <summary>
	/// Hold the chosen intersection's horizontal coordinates; its y is ignored.
	/// </summary>
	private float xVal;
	private float zVal;

	// constructor
	public Panel_FlyOver() {
		Debug.Log("Current Panel: Fly Over");

		// setup panel timeframe
		panelTime = 5f;

		//---------------
		// set the camera
		GameController gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		gc.ShowPoseableCam();

		Vector3 camPos = BuildingManager.GetRandomIntersection();
		xVal = camPos.x; zVal = camPos.z;
		Debug.Log("flyover setup");
		Camera cam = gc.poseableCam;
		// For an intersection at (100, 0, 50), the camera sits at (104, 0.5, 50), just above the
		// ground.
		cam.transform.localPosition = new Vector3(xVal + 4f, 0.5f, zVal);
		// A pitch of 270 degrees is the same as -90, which points the camera straight up; the 335
		// yaw turns the frame.
		cam.transform.localEulerAngles = new Vector3(270f, 335f, 0f);

		// assign heroes
		heroes = HeroManager.getRandomHeroes(3);
		if (heroes != null) {
			for (int i = 0; i < heroes.Count; i++) {
				heroes[i].ShowHero();
			}

			Hero1(heroes[0]);
			Hero2(heroes[1]);
			Hero3(heroes[2]);

		} else {
			Debug.Log("HEROES IS NULL");
		}

	} // panel constructor

	//------------
	// update
	public override void UpdatePanel() {
		base.UpdatePanel();
	}

	//------------
	// End Panel
	public override void EndPanel() {
		base.EndPanel();
	}

	public override void PanelCleanup() {
		base.PanelCleanup();
	
	}
	
	// hero setup
	private void Hero1(Hero hero) {

		if (hero != null) {
			// All three fliers start 40 units past the intersection in z. They use heights 15, 25
			// and 19, x offsets of 0, -5 and +5, and forward speeds of 20, 25 and 18.
			hero.MoveTo(new Vector3(xVal, 15f, zVal + 40f));
			
			hero.AssignBlenderAction(Constants.ACTION_FLYING_POSE1);
			hero.AnimateForward(20f);
		}
	}

	private void Hero2(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(xVal - 5f, 25f, zVal + 40f));
			hero.AssignBlenderAction(Constants.ACTION_FLYING_POSE1);
			hero.AnimateForward(25f);
		}
	}

	private void Hero3(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(xVal + 5f, 19f, zVal + 40f));

			hero.AssignBlenderAction(Constants.ACTION_FLYING_POSE1);
			hero.AnimateForward(18f);
		}
	}
}

/*
 * Stages a short fight shot on the rotating camera, with four random heroes placed around x=-45 to
 * -60. Each hero gets a pose, a starting action and a second action passed with a delay. Hero1
 * gets power-up followed by win at 3f. The other three get dukes-up followed by pass-out at 1f.
 * PanelCleanup first runs the base cleanup and then moves the rig back to the default pose.
 */
using UnityEngine;

public class Panel_Fight : Panel {

	// the holder for the camera position
	private GameObject camHolder;
	private Camera cam;

	// constructor
	public Panel_Fight() {
		Debug.Log("Current Panel: Fight");

		// setup panel timeframe
		panelTime = 8f;

		//---------------
		// set the camera

		GameController gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		gc.ShowRotatingCam();

		camHolder = gc.rotatingCamHolder;
		// The holder is placed off the origin and yawed 45 degrees, so the camera's local (0,
		// 5.86, -70) offset swings diagonally toward the heroes.
		camHolder.transform.position = new Vector3(-18f, 0f, -18f);
		camHolder.transform.eulerAngles = new Vector3(0f, 45f, 0f);

		cam = gc.rotatingCam;
		cam.transform.localPosition = new Vector3(0f, 5.86f, -70f);
		cam.transform.localEulerAngles = new Vector3(0f, 0f, 0f);

		//---------------
		// assign heroes
		heroes = HeroManager.getRandomHeroes(4);
		if (heroes != null) {

			for (int i = 0; i < heroes.Count; i++) {
				heroes[i].ShowHero();
			}
			
			Hero1(heroes[0]);
			Hero2(heroes[1]);
			Hero3(heroes[2]);
			Hero4(heroes[3]);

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
		// Base cleanup runs before the rig is reset here, which is the reverse of
		// Panel_BuildingIntro. The holder goes back to the origin with identity angles. The camera
		// goes back to (0, 15, -70); its rotation is not touched because the constructor already
		// set it to zero.
		base.PanelCleanup();

		camHolder.transform.position = new Vector3(0f, 0f, 0f);
		camHolder.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		cam.transform.localPosition = new Vector3(0f, 15f, -70f);
	}
		
	// hero setup
	private void Hero1(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(-45f, 0f, -63.3f));
			hero.RotateTo(new Vector3(0f, 130f, 0f));
			hero.AssignMecanimAction(Constants.ACTION_POWER_UP);
			// Passes the delay argument 3f, compared with 1f for the other three heroes.
			hero.AssignTimedMecanimAction(Constants.ACTION_WIN, 3f);
		}
	}

	private void Hero2(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(-47.9f, 0f, -47f));
			hero.RotateTo(new Vector3(0f, 30f, 0f));
			hero.AssignMecanimAction(Constants.ACTION_DUKES_UP);
			hero.AssignTimedMecanimAction(Constants.ACTION_PASS_OUT, 1f);
		}
	}

	private void Hero3(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(-58.2f, 0f, -44.7f));
			hero.AssignMecanimAction(Constants.ACTION_DUKES_UP);
			hero.AssignTimedMecanimAction(Constants.ACTION_PASS_OUT, 1f);
			hero.RotateTo(new Vector3(0f, -25f, 0f));
		}
	}

	private void Hero4(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(-60f, 0f, -55f));
			hero.AssignMecanimAction(Constants.ACTION_DUKES_UP);
			hero.AssignTimedMecanimAction(Constants.ACTION_PASS_OUT, 1f);
			hero.RotateTo(new Vector3(0f, -30f, 0f));
		}
	}
}

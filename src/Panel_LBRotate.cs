/*
 * Shows a slow orbit around the world origin using the rotating camera, with five random heroes.
 * Three heroes stand at ground level doing jog, dukes-up and run, one starts the take-off action,
 * and one flies 20 units up. The constructor resets the holder to the origin with identity angles
 * so that the orbit pivots on the origin. UpdatePanel turns the holder's yaw each frame.
 */
using UnityEngine;

public class Panel_LBRotate : Panel {

	// the holder for the camera position
	private GameObject camHolder;

	// tracking hero
	private Hero flyingHero;

	// constructor
	public Panel_LBRotate() {
		Debug.Log("Current Panel: LBRotate");

		// setup panel timeframe
		panelTime = 6f;

		//---------------
		// set the camera
		GameController gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		gc.ShowRotatingCam();

		Camera cam = gc.rotatingCam;
		cam.transform.localPosition = new Vector3(0f, 15f, -70f);
		// The local offset (0, 15, -70) with a 12-degree downward pitch is the default pose that
		// other panels restore in cleanup.
		cam.transform.localEulerAngles = new Vector3(12f, 0f, 0f);

		camHolder = gc.rotatingCamHolder;
		camHolder.transform.position = new Vector3(0f, 0f, 0f);
		// Clears any yaw left by an earlier panel, so the orbit always starts facing the same way.
		camHolder.transform.eulerAngles = new Vector3(0f, 0f, 0f);

		//---------------
		// assign heroes
		heroes = HeroManager.getRandomHeroes(5);
		if (heroes != null) {
			for (int i = 0; i < heroes.Count; i++) {
				heroes[i].ShowHero();
			}
			
			Hero1(heroes[0]);
			Hero2(heroes[1]);
			Hero3(heroes[2]);
			Hero4(heroes[3]);
			Hero5(heroes[4]);
		} else {
			Debug.Log("HEROES IS NULL");
		}
	} // constructor

	//------------
	// update
	public override void UpdatePanel() {
		// Adds only 2 degrees per second, so over 6 seconds the view turns about 12 degrees.
		camHolder.transform.eulerAngles = new Vector3(camHolder.transform.eulerAngles.x, camHolder.transform.eulerAngles.y + 2f * Time.deltaTime, camHolder.transform.eulerAngles.z);
		base.UpdatePanel();
	}

	//------------
	// End Panel
	public override void EndPanel() {
		base.EndPanel();

	}

	//------------
	// Cleanup
	public override void PanelCleanup() {
		base.PanelCleanup();
	}

	// hero setup
	private void Hero1(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(-23.8f, 0f, 3.4f));
			hero.AssignMecanimAction(Constants.ACTION_JOG);
		}
	}

	private void Hero2(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(0f, 0f, -15f));
			hero.AssignMecanimAction(Constants.ACTION_DUKES_UP);
		}
	}

	private void Hero3(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(50.8f, 0f, 1.1f));
			hero.AssignMecanimAction(Constants.ACTION_RUN);
			hero.RotateTo(new Vector3(0f, 20f, 0f));
		}
	}

	private void Hero4(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(10.9f, 0f, -33.9f));
			// This hero stays on the ground, at y 0, while its take-off action plays.
			hero.AssignBlenderAction(Constants.ACTION_TAKE_OFF);
			hero.RotateTo(new Vector3(0f, 30f, 0f));
		}
	}

	private void Hero5(Hero hero) {
		if (hero != null) {
			// The only airborne hero starts 20 units up and is moved forward at speed 40 after its
			// yaw of -15.
			hero.MoveTo(new Vector3(-30f, 20f, 33.9f));

			hero.AssignBlenderAction(Constants.ACTION_FLYING_POSE1);
			hero.RotateTo(new Vector3(0f, -15f, 0f));
			hero.AnimateForward(40f);
		}
	}
}

/*
 * Builds a wide, high orbit shot over the whole scene. The rotating camera is pulled 150 up and
 * 350 back from a holder reset at the world origin, and it is aimed at the origin. Five random
 * heroes fly forward at speed 40, starting at heights of 135 to 150, each with its own heading.
 * UpdatePanel slowly yaws the holder so the camera circles the scene.
 */
using UnityEngine;

public class Panel_WorldRotate : Panel {

	// the holder for the camera position
	private GameObject camHolder;

	// constructor
	public Panel_WorldRotate() {
		Debug.Log("Current Panel: World Rotate");

		// setup panel timeframe
		panelTime = 10f;

		// we assign a rotating camera
		GameController gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		gc.ShowRotatingCam();

		Camera cam = gc.rotatingCam;
		// The local offset of (0, 150, -350) puts the camera about 380 units from the pivot, far
		// enough to frame the flying heroes.
		cam.transform.localPosition = new Vector3(0f, 150f, -350f);
		cam.transform.LookAt(new Vector3(0f, 0f, 0f));

		camHolder = gc.rotatingCamHolder;
		camHolder.transform.position = new Vector3(0f, 0f, 0f);
		camHolder.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		
		// Detaching the holder makes it turn in world space, not under a parent; its position is
		// then set again once it is detached.
		camHolder.transform.parent = null;
		camHolder.transform.position = new Vector3(0f, 0f, 0f);

		// Heroes 0 to 4 are indexed, so a non-null list must hold at least five entries.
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
		}

	} // panel constructor

	//------------
	// update
	public override void UpdatePanel() {
		// Yaw grows by 2 degrees per second, so ten seconds of updates turn the orbit about 20
		// degrees.
		camHolder.transform.eulerAngles = new Vector3(camHolder.transform.eulerAngles.x, camHolder.transform.eulerAngles.y + 2f * Time.deltaTime, camHolder.transform.eulerAngles.z);
		base.UpdatePanel();
	}
	//------------
	// End Panel
	public override void EndPanel() {
		base.EndPanel();

	}

	// hero setup
	private void Hero1(Hero hero) {
		if (hero != null) {
			// Hero1 and Hero5 both start above the origin, at heights 140 and 150, and head off at
			// yaws of -90 and -75.
			hero.MoveTo(new Vector3(0f, 140f, 0f));

			hero.AssignBlenderAction(Constants.ACTION_FLYING_POSE1);
			hero.RotateTo(new Vector3(0f, -90f, 0f));
			hero.AnimateForward(40f);
		}
	}

	private void Hero2(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(180f, 140f, 180f));

			hero.AssignBlenderAction(Constants.ACTION_FLYING_POSE1);
			hero.RotateTo(new Vector3(0f, 45f, 0f));
			hero.AnimateForward(40f);
		}
	}

	private void Hero3(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(80f, 140f, 80f));

			hero.AssignBlenderAction(Constants.ACTION_FLYING_POSE1);
			// This is the only flier given a non-zero pitch, of 10; Hero4 gets -5.
			hero.RotateTo(new Vector3(10f, 30f, 0f));
			hero.AnimateForward(40f);
		}
	}

	private void Hero4(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(100f, 135f, 14f));

			hero.AssignBlenderAction(Constants.ACTION_FLYING_POSE1);
			hero.RotateTo(new Vector3(-5f, 133f, 0f));
			hero.AnimateForward(40f);
		}
	}

	private void Hero5(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(0f, 150f, 0f));

			hero.AssignBlenderAction(Constants.ACTION_FLYING_POSE1);
			hero.RotateTo(new Vector3(0f, -75f, 0f));
			hero.AnimateForward(40f);
		}
	}

}

/*
 * Shows a ten-second scene with one random hero crouched by a random building's roof while the
 * poseable camera climbs around it. It expects at least one building and one hero to exist.
 */
using UnityEngine;

public class Panel_Batman : Panel {
	private Camera cam;

	private Hero theHero;

	private GameController controller;
	
	public Panel_Batman() {
		Debug.Log ("Current Panel: Batman");
		panelTime = 10.0f;

		controller = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
		controller.ShowPoseableCam ();

		Building randomBuilding = BuildingManager.GetRandomBuilding ();

		// The hero is placed 11 units toward negative x and z from the building origin, and 0.3
		// below the top piece's world height.
		float moveX = randomBuilding.gameObject.transform.position.x - 11;
		float moveY = randomBuilding.top.transform.position.y - .3f;
		float moveZ = randomBuilding.gameObject.transform.position.z - 11;

		heroes = HeroManager.getRandomHeroes (1);
		
		theHero = heroes [0];
		theHero.MoveTo (new Vector3 (moveX, moveY, moveZ));
		theHero.AssignMecanimAction (Constants.ACTION_CROUCH);
		
		cam = controller.poseableCam;
		cam.transform.position = new Vector3 (theHero.gameObject.transform.position.x + 3,
		                                      theHero.gameObject.transform.position.y - 8,
		                                      theHero.gameObject.transform.position.z - 3);
		cam.transform.LookAt (theHero.gameObject.transform.position);

		// After 5 seconds the crouch gives way to the power-up trigger.
		theHero.AssignTimedMecanimAction (Constants.ACTION_POWER_UP, 5);
	}

	public override void UpdatePanel () {

		if (controller.currentPanel != null) {
			// Re-aiming each frame before moving in local space makes the camera drift left 0.5
			// and up 1.5 units per second around the hero.
			cam.transform.LookAt (theHero.gameObject.transform.position);
			cam.transform.Translate (Vector3.left * Time.deltaTime * 0.5f);
			cam.transform.Translate (Vector3.up * Time.deltaTime * 1.5f);
		}
		
		base.UpdatePanel ();
	}
	
	public override void EndPanel () {
		base.EndPanel ();
	}
	
	public override void PanelCleanup () {
		base.PanelCleanup ();
	}
}

/*
 * Stages a dance shot on the poseable camera. The constructor picks three random heroes and shows
 * them. It then places the heroes in a small triangle near z=-45 to -52 and starts the dance
 * action on each. The first hero's setup also aims the camera at that hero. No update override is
 * given, so per-frame behaviour comes from the base Panel.
 */
using UnityEngine;

public class Panel_DanceParty : Panel {

	// the holder for the camera position
	private GameObject camHolder;
	private Camera cam;

	// constructor
	public Panel_DanceParty() {
		Debug.Log("Current Panel: Dance Party");

		// setup panel timeframe
		panelTime = 12f;
		
		//---------------
		// set the camera
		GameController gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		gc.ShowPoseableCam();

		cam = gc.poseableCam;
		cam.transform.localPosition = new Vector3(0f, 7f, -60f);
		
		//---------------
		// assign heroes
		heroes = HeroManager.getRandomHeroes(3);
		// When the list is not null, heroes[0] to heroes[2] are read, so the list must hold at
		// least three entries.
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
		
	// hero setup
	private void Hero1(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(0, 0f, -52f));
			hero.AssignMecanimAction(Constants.ACTION_DANCE);
			
			Vector3 heroPos = hero.gameObject.transform.position;
			// The position is read after MoveTo; the aim point is 4 units above the hero's origin,
			// roughly chest height.
			cam.transform.LookAt(new Vector3(heroPos.x, heroPos.y + 4f, heroPos.z));
		}
	}

	private void Hero2(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(7f, 0f, -45f));
			hero.AssignMecanimAction(Constants.ACTION_DANCE);
		}
	}

	private void Hero3(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(-7f, 0f, -45f));
			hero.AssignMecanimAction(Constants.ACTION_DANCE);
		}
	}
}

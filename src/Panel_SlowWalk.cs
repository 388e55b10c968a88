using UnityEngine;

/// <summary>
/// Three heroes jog at a random intersection. The hero camera holder follows the first of them
/// without being parented and slowly turns.
/// </summary>
public class Panel_SlowWalk : Panel {

	// the holder for the camera position
	private GameObject camHolder;

	private Hero theHero;

	// location heroes are assigned
	Vector3 loc;

	// constructor
	public Panel_SlowWalk() {
		Debug.Log("Current Panel: Slow Walk");

		// setup panel timeframe
		panelTime = 5f;

		// now we assign the hero camera
		GameController gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		gc.ShowHeroCam();

		camHolder = gc.heroCamHolder;

		// select the location for three heroes
		loc = BuildingManager.GetRandomIntersection();

		// Hero1 sets theHero, which UpdatePanel reads every frame.
		heroes = HeroManager.getRandomHeroes(3);
		if (heroes != null) {
			for (int i = 0; i < heroes.Count; i++) {
				heroes[i].ShowHero();
			}
			
			Hero1(heroes[0]);
			Hero2(heroes[1]);
			Hero3(heroes[2]);
		}

	} // end constructor

	//------------
	// update
	public override void UpdatePanel() {
		// Only x and z are tracked, so the holder stays on the ground plane.
		if (theHero != null) {
			camHolder.transform.position = new Vector3(theHero.gameObject.transform.position.x, 0f, theHero.gameObject.transform.position.z);
		}
		// The holder turns at -4 degrees per second, 20 degrees over the five seconds.
		camHolder.transform.eulerAngles = new Vector3(0f, camHolder.transform.eulerAngles.y - Time.deltaTime * 4f, 0f);

		base.UpdatePanel();
	}

	//------------
	// Cleanup
	public override void PanelCleanup() {
		base.PanelCleanup();
		
		camHolder.transform.eulerAngles = new Vector3(0f, 0f, 0f);

		// send newest hero to pool
		HeroManager.SendToLimbo(HeroManager.newestHero);
	}

	// hero setup
	private void Hero1(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(loc.x, 0f, loc.z));
			hero.AssignMecanimAction(Constants.ACTION_JOG);
			theHero = hero;

			// set the camera target to the hero
			camHolder.transform.position = hero.gameObject.transform.position;
			// The holder is unparented because UpdatePanel moves it each frame itself.
			camHolder.transform.parent = null;
		}
	}

	private void Hero2(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(loc.x + 4f, 0f, loc.z + 4f));
			// The small timed values, 0.1 and 0.05, stagger the second and third heroes' jog.
			hero.AssignTimedMecanimAction(Constants.ACTION_JOG, 0.1f);
		}
	}

	private void Hero3(Hero hero) {
		if (hero != null) {
			hero.MoveTo(new Vector3(loc.x - 3.5f, 0f, loc.z + 6f));
			hero.AssignTimedMecanimAction(Constants.ACTION_JOG, 0.05f);
		}
	}
}

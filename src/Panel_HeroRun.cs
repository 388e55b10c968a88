using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Five-second run with the hero camera attached to one hero.
/// </summary>
public class Panel_HeroRun : Panel {

	// the holder for the camera position
	private GameObject camHolder;
	
	private Hero theHero;

	// constructor
	public Panel_HeroRun() {
		Debug.Log("Current Panel: Hero Run");

		// setup panel timeframe
		panelTime = 5f;

		GameController gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		gc.ShowHeroCam();
		
		camHolder = gc.heroCamHolder;

		// assign heroes
		heroes = new List<Hero>();
		heroes.Add(HeroManager.getRandomHero());
		theHero = heroes[0];

		// move into out of sight position to start
		theHero.MoveTo(new Vector3(-71f, 0f, 25f));

		// set the camera target to the hero
		camHolder.transform.position = theHero.gameObject.transform.position;
		// Parenting keeps the camera with the hero while it runs. Cleanup here leaves the holder
		// attached.
		camHolder.transform.parent = theHero.gameObject.transform;

		theHero.AssignMecanimAction(Constants.ACTION_RUN);
		
		if (heroes != null) {
			for (int i = 0; i < heroes.Count; i++) {
				heroes[i].ShowHero();
			}
		}

	} // panel constructor

	//------------
	// update
	public override void UpdatePanel() {
		base.UpdatePanel();
	}

	public override void PanelCleanup() {
		base.PanelCleanup();
	}
}

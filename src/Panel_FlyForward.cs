/*
 * Follows one random hero who flies forward above the city, using the hero camera. The hero is
 * lifted 20 units above a random intersection. The camera holder is then snapped to the hero and
 * parented under it, so the camera rides along as AnimateForward moves the hero. PanelCleanup
 * restores only the camera's local offset and angle.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_FlyForward : Panel {

	// the holder for the camera position
	private GameObject camHolder;
	private Camera cam;

	// tracking the hero
	private Hero theHero;

	// constructor
	public Panel_FlyForward() {
		Debug.Log("Current Panel: Fly Forward");

		// setup panel timeframe
		panelTime = 8f;

		//---------------
		// set the camera
		GameController gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		gc.ShowHeroCam();

		camHolder = gc.heroCamHolder;
		
		//---------------
		// assign hero
		heroes = new List<Hero>();
		heroes.Add(HeroManager.getRandomHero());
		theHero = heroes[0];

		Vector3 flyPos = BuildingManager.GetRandomIntersection();
		// Adds 20 units of height; for example, an intersection at (30, 0, -10) puts the hero at
		// (30, 20, -10).
		theHero.MoveTo(new Vector3(flyPos.x, flyPos.y + 20f, flyPos.z));

		// set the camera target to the hero
		camHolder.transform.position = theHero.gameObject.transform.position;
		// The holder is snapped to the hero's position before parenting, so it sits at the hero's
		// origin and then inherits the hero's movement.
		camHolder.transform.parent = theHero.gameObject.transform;

		cam = gc.heroCam;
		// Places the camera slightly below and 9 units behind the hero, pitched up 15 degrees.
		cam.transform.localPosition = new Vector3(0f, -1f, -9f);
		cam.transform.localEulerAngles = new Vector3(-15f, 0f, 0f);

		theHero.AssignBlenderAction(Constants.ACTION_FLYING_POSE1);

		theHero.AnimateForward(15f);

		// The list was just built with one entry, so this loop shows only that hero.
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

		// reset camera
		cam.transform.localPosition = new Vector3(0f, 4.15f, -9f);
		cam.transform.localEulerAngles = new Vector3(10f, 0f, 0f);
	}
}

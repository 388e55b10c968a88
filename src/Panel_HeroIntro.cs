using UnityEngine;

/// <summary>
/// Shows the newest hero landing in front of the hero camera.
/// </summary>
public class Panel_HeroIntro : Panel {

	// the holder for the camera position
	private GameObject camHolder;

	// constructor
	public Panel_HeroIntro() {
		Debug.Log("Current Panel: Hero intro");

		// setup panel timeframe
		panelTime = 5f;

		// now we assign the hero camera
		GameController gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		gc.ShowHeroCam();
		
		camHolder = gc.heroCamHolder;
		// Other panels attach the holder to a hero, so it is unparented here to stay where it is
		// put.
		camHolder.transform.parent = null;
		camHolder.transform.position = new Vector3(0f, 0f, -24f);

		Camera cam = gc.heroCam;
		cam.transform.localPosition = new Vector3(0f, 4.15f, -8.99f);
		cam.transform.localEulerAngles = new Vector3(10f, 0f, 0f);

		HeroManager.newestHero.ShowHero();

		// At z = -15, the hero stands 9 units in front of the holder at z = -24.
		HeroManager.newestHero.gameObject.transform.position = new Vector3(0f, 0f, -15f);
		HeroManager.newestHero.AssignBlenderAction(Constants.ACTION_LANDING);

	} // constructor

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

	//------------
	// Cleanup
	public override void PanelCleanup() {
		base.PanelCleanup();

		// send newest hero to pool
		HeroManager.SendToLimbo(HeroManager.newestHero);
	}
}

/*
 * Runs a timed orbit shot around a point far off to the side of the scene at x=-5000, and later
 * puts the camera rig and the newest building back. The constructor moves the rotating camera's
 * holder to that point and sets the camera's offset and aim. UpdatePanel then turns the holder a
 * little each frame. PanelCleanup reads the cam and camHolder fields that the constructor filled
 * in.
 */
using UnityEngine;

public class Panel_BuildingIntro : Panel {

	// the holder for the camera position
	private GameObject camHolder;
	private Camera cam;

	// constructor
	public Panel_BuildingIntro() {
		Debug.Log("Current Panel: Building Intro");

		// setup panel timeframe
		panelTime = 10f;

		//---------------
		// set the camera
		GameController gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		gc.ShowRotatingCam();

		camHolder = gc.rotatingCamHolder;
		// Moves the holder to the pivot point; the camera's offset below is set in local
		// coordinates relative to its parent.
		camHolder.transform.position = new Vector3(-5000f, 0f, 0f);

		cam = gc.rotatingCam;
		cam.transform.localPosition = new Vector3(0f, 70f, -90f);
		// Aims the camera at the same point the holder was moved to, so the orbit keeps that point
		// in view.
		cam.transform.LookAt(new Vector3(-5000f, 0f, 0f));

	}

	//------------
	// update
	public override void UpdatePanel() {

		if(camHolder != null) {
			// Adds 24 degrees per second to the holder's yaw; at 60 frames per second, deltaTime
			// is about 0.0167, which gives about 0.4 degrees per frame.
			camHolder.transform.eulerAngles = new Vector3(camHolder.transform.eulerAngles.x, camHolder.transform.eulerAngles.y + 24f * Time.deltaTime, camHolder.transform.eulerAngles.z);
		}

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

		// reset camera
		cam.transform.localPosition = new Vector3(0f, 15f, -70f);
		cam.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		camHolder.transform.position = new Vector3(0f, 0f, 0f);
		camHolder.transform.eulerAngles = new Vector3(0f, 0f, 0f);

		// send building to home location
		BuildingManager.newestBuilding.SendToHomeLocation();

		// end panel
		base.PanelCleanup();
	}

}

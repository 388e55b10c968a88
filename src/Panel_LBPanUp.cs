/*
 * Uses the poseable camera for a slow crane-up shot. The constructor places the camera at (0, 20,
 * -40) and aims it at the origin. UpdatePanel then raises it while keeping its rotation unchanged.
 */
using UnityEngine;

public class Panel_LBPanUp : Panel {

	private Camera cam;

	// constructor
	public Panel_LBPanUp() {
		Debug.Log("Current Panel: LBPanUp");

		// setup panel timeframe
		panelTime = 4f;
		
		//---------------
		// set the camera
		GameController gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		gc.ShowPoseableCam();

		cam = gc.poseableCam;
		cam.transform.position = new Vector3(0f, 20f, -40f);
		cam.transform.LookAt(new Vector3(0, 0, 0));

	} // panel constructor

	//------------
	// update
	public override void UpdatePanel() {
		// Only y changes, at 2 units per second, and the camera is not re-aimed; four seconds of
		// updates lift it about 8 units.
		cam.transform.position = new Vector3(cam.transform.position.x, cam.transform.position.y + 2f * Time.deltaTime, cam.transform.position.z);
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
}

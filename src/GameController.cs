/*
 * Runs the show as a loop of timed panels. Start fills a fixed cycle of twelve panel names and
 * reads the WorldData text resource to learn how many heroes and buildings should exist. It then
 * asks the managers to create any that are missing. Update hands each frame to the current panel,
 * and a panel that ends calls LoadNextPanel, which cleans it up and builds the next one from the
 * cycle. Each camera method leaves exactly one of the four cameras enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameController : MonoBehaviour {

	public Text output;
	public Hero testHero;

	[HideInInspector]
	public Panel currentPanel;

	public Camera lbCam;
	public Camera poseableCam;
	public Camera rotatingCam;
	public GameObject rotatingCamHolder;
	public Camera heroCam;
	public GameObject heroCamHolder;

	private int panelIndex;
	private List<string> panelOrder;


	// Use this for initialization
	void Start () {

		// Names may repeat; LoadNextPanelAction walks the cycle in order and wraps after the
		// twelfth entry.
		panelOrder = new List<string> ();
		panelOrder.Add (Constants.PANEL_LB_ROTATE);
		panelOrder.Add (Constants.PANEL_WORLD_ROTATE);
		panelOrder.Add (Constants.PANEL_HERO_RUN);
		panelOrder.Add (Constants.PANEL_BATMAN);
		panelOrder.Add (Constants.PANEL_FLY_FORWARD);
		panelOrder.Add (Constants.PANEL_LB_ROTATE);
		panelOrder.Add (Constants.PANEL_WORLD_ROTATE);
		panelOrder.Add (Constants.PANEL_DANCE_PARTY);
		panelOrder.Add (Constants.PANEL_SLOW_WALK);
		panelOrder.Add (Constants.PANEL_BATMAN);
		panelOrder.Add (Constants.PANEL_FIGHT);
		panelOrder.Add (Constants.PANEL_FLY_OVER);

		TextAsset newPlist = Resources.Load ("WorldData") as TextAsset;
		processTextData (newPlist.text);

		// A new building's intro plays first, and its end loads the first panel.
		if (currentPanel == null) {
			LoadNextPanel ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (currentPanel != null) {
			currentPanel.UpdatePanel();
		}
	}

	private void processTextData(string data) {
		// Segment 0 is the text before the first key, so segment 1 holds the building count and
		// segment 2 the hero count.
		string[] lines = data.Split(new string[] { "<key>" }, System.StringSplitOptions.RemoveEmptyEntries);

		string nextBuilding = getIntegerFromData (lines [1]);
		BuildingManager.nextIndex = int.Parse (nextBuilding);


		string nextHero = getIntegerFromData (lines [2]);
		HeroManager.nextIndex = int.Parse (nextHero);

		// A count exactly one above what exists loads only the newest item, and any larger jump
		// reloads everything from index 1. Example: current 0 and next 1 adds one hero, while
		// current 0 and next 4 loads heroes 1 through 4. Equal or smaller values load nothing.
		if (HeroManager.nextIndex == HeroManager.currentIndex + 1) {
			GetComponent<HeroManager>().addNewHero();
		} else if (HeroManager.nextIndex > HeroManager.currentIndex) {
			GetComponent<HeroManager>().addPreviousHeroes();
		}
		
		if (BuildingManager.nextIndex == BuildingManager.currentIndex + 1) {
			GetComponent<BuildingManager>().addNewBuilding();
			// Runs after the building is created and makes currentPanel non-null, so Start then
			// skips LoadNextPanel.
			ChangeToBuildingPanel();
		} else if (BuildingManager.nextIndex > BuildingManager.currentIndex) {
			GetComponent<BuildingManager>().addPreviousBuildings();
		}
	}

	public string getIntegerFromData(string data) {
		string[] splitValues1 = data.Split(new string[] { "<integer>" }, System.StringSplitOptions.RemoveEmptyEntries);
		string value1 = splitValues1[1];
		
		string[] splitValues2 = value1.Split(new string[] { "</integer>" }, System.StringSplitOptions.RemoveEmptyEntries);
		
		return splitValues2[0];
	}
	
	public string getStringFromData(string data) {
		string[] splitValues1 = data.Split(new string[] { "<string>" }, System.StringSplitOptions.RemoveEmptyEntries);
		string value1 = splitValues1[1];
		
		string[] splitValues2 = value1.Split(new string[] { "</string>" }, System.StringSplitOptions.RemoveEmptyEntries);
		
		return splitValues2[0];
	}

	public void ShowLBCam() {
		lbCam.enabled = true;
		poseableCam.enabled = false;
		rotatingCam.enabled = false;
		heroCam.enabled = false;
	}

	public void ShowPoseableCam() {
		lbCam.enabled = false;
		poseableCam.enabled = true;
		rotatingCam.enabled = false;
		heroCam.enabled = false;
	}

	public void ShowRotatingCam() {
		lbCam.enabled = false;
		poseableCam.enabled = false;
		rotatingCam.enabled = true;
		heroCam.enabled = false;
	}

	public void ShowHeroCam() {
		lbCam.enabled = false;
		poseableCam.enabled = false;
		rotatingCam.enabled = false;
		heroCam.enabled = true;
	}

	public void ChangePanel(Panel newPanel) {
		if (currentPanel != null) {
			currentPanel.PanelCleanup ();
			currentPanel = null;
		}
		currentPanel = newPanel;
	}

	public void ChangeToBuildingPanel() {
		if (currentPanel != null) {
			currentPanel.PanelCleanup ();
			currentPanel = null;
		}
		currentPanel = new Panel_BuildingIntro();
	}

	/// <summary>
	/// Building.updateTextures calls this after a block drops in. It does nothing while no panel is
	/// active.
	/// </summary>
	public void StartPanelTimer() {
		if (currentPanel != null) {
			currentPanel.StartTimer();
		} 
	}

	public void LoadNextPanel() {

		// Cleanup runs before the next panel is constructed, because panel constructors place
		// heroes. In the reverse order, a hero chosen again would be parked in limbo right after
		// being placed.
		if (currentPanel != null) {
			currentPanel.PanelCleanup();
			currentPanel = null;
		}

		LoadNextPanelAction ();
	}

	private void LoadNextPanelAction() {
		// A name with no matching case leaves currentPanel null, yet the index still advances.
		switch (panelOrder[panelIndex]) {
		case Constants.PANEL_LB_ROTATE:
			currentPanel = new Panel_LBRotate ();
			break;
		case Constants.PANEL_WORLD_ROTATE:
			currentPanel = new Panel_WorldRotate ();
			break;
		case Constants.PANEL_HERO_INTRO:
			currentPanel = new Panel_HeroIntro ();
			break;
		case Constants.PANEL_LB_PAN:
			currentPanel = new Panel_LBPanUp();
			break;
		case Constants.PANEL_BUILDING_INTRO:
			currentPanel = new Panel_BuildingIntro ();
			break;
		case Constants.PANEL_FLY_OVER:
			currentPanel = new Panel_FlyOver ();
			break;
		case Constants.PANEL_HERO_RUN:
			currentPanel = new Panel_HeroRun ();
			break;
		case Constants.PANEL_BATMAN:
			currentPanel = new Panel_Batman ();
			break;
		case Constants.PANEL_FIGHT:
			currentPanel = new Panel_Fight ();
			break;
		case Constants.PANEL_SLOW_WALK:
			currentPanel = new Panel_SlowWalk ();
			break;
		case Constants.PANEL_DANCE_PARTY:
			currentPanel = new Panel_DanceParty ();
			break;
		case Constants.PANEL_FLY_FORWARD:
			currentPanel = new Panel_FlyForward ();
			break;
		} 

		// Wrapping to 0 after the last entry makes the cycle repeat indefinitely.
		panelIndex ++;
		if (panelIndex == panelOrder.Count) {
			panelIndex = 0;
		}
	}
}

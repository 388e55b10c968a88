/*
 * Turns two camera holders every frame. LoadDataEvent fetches the world data text over the network
 * and then creates the newest hero and the newest building. Unlike GameController, it always takes
 * the single-item path and loads only the entries at the fetched indices. The HeroManager and
 * BuildingManager it calls must be on the same GameObject.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PreviewController : MonoBehaviour {
	public GameObject heroCamHolder;
	public GameObject buildingCamHolder;
	public string dataURL = "https://content.example/worlddata/WorldData.plist";

	private float cameraOffset;

	WWW textLoader;

	// Use this for initialization
	void Start () {

		cameraOffset = 4;

	}

	// Update is called once per frame
	void Update () {
		// The building holder spins continuously at 12 degrees per second.
		buildingCamHolder.transform.eulerAngles = new Vector3 (buildingCamHolder.transform.eulerAngles.x, 
		                                                        buildingCamHolder.transform.eulerAngles.y + (12 * Time.deltaTime), 
		                                                       	buildingCamHolder.transform.eulerAngles.z);

		heroCamHolder.transform.eulerAngles = new Vector3 (heroCamHolder.transform.eulerAngles.x, 
		                                                       heroCamHolder.transform.eulerAngles.y + (cameraOffset * Time.deltaTime), 
		                                                       heroCamHolder.transform.eulerAngles.z);
		// eulerAngles reports yaw from 0 to 360, so a swing below 0 shows up near 330. At 4
		// degrees per second, reaching 30 reverses the sweep, and falling back through 0 to 330
		// reverses it again, which gives a pan of about 30 degrees each way.
		if (heroCamHolder.transform.eulerAngles.y >= 30 && heroCamHolder.transform.eulerAngles.y < 50) {
			cameraOffset = -4;
		} else if (heroCamHolder.transform.eulerAngles.y <= 330 && heroCamHolder.transform.eulerAngles.y > 310) {
			cameraOffset = 4;
		}
	}

	public void LoadDataEvent() {
		// The request is kept in a field because the coroutine reads it after yielding.
		textLoader = new WWW (dataURL);
		StartCoroutine (LoadDataCoroutine());
	}

	IEnumerator LoadDataCoroutine() {
		// Yielding a WWW resumes once the download finishes or fails.
		yield return textLoader;

		if (textLoader.error == null) {
			Debug.Log("plist data: " + textLoader.text);
			
			processTextData(textLoader.text);
		} else {
			Debug.Log("WWW Error: "+ textLoader.error);    
		}
	}

	private void processTextData(string data) {
		string[] lines = data.Split(new string[] { "<key>" }, System.StringSplitOptions.RemoveEmptyEntries);

		// Segment 1 holds the building index and segment 2 the hero index, and both must parse as
		// integers or int.Parse throws.
		string nextBuilding = getIntegerFromData (lines [1]);
		BuildingManager.nextIndex = int.Parse (nextBuilding);
		
		
		string nextHero = getIntegerFromData (lines [2]);
		HeroManager.nextIndex = int.Parse (nextHero);

		GetComponent<HeroManager>().addNewHero();
		GetComponent<BuildingManager>().addNewBuilding();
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

}

/*
 * Holds one building's parsed fields as raw strings; Building later parses floors to an integer.
 */
using UnityEngine;

public class BuildingData {

	public string floors;
	public string index;

	public BuildingData () {

	}

	public void DebugData() {
		Debug.Log (" Building --------------");
		Debug.Log ("Floors: " + floors);
		Debug.Log ("Index: " + index);
	}
}

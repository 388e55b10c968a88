/*
 * Loads building records from text resources and lays the buildings out on a square spiral around
 * the origin. The list, the grid walker and both indices are static, so they are shared by all
 * instances and are not tied to one component. addNewBuilding loads only the record at nextIndex
 * and sends it to the intro location. addPreviousBuildings starts at 1 and recurses through
 * processTextData until currentIndex reaches nextIndex.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuildingManager : MonoBehaviour {

	public Building theBuilding;
	public static List<Building> buildingList;
	public static Building newestBuilding;

	public static int currentIndex;
	public static int nextIndex;

	private bool introBuilding;

	/// <summary>
	/// Walker state: xVal and zVal are grid cells, each multiplied by buildingOffset to get world
	/// units, and the two offsets are the current step direction.
	/// </summary>
	private static int xOffset;
	private static int xVal = -2;
	private static int zVal = 1;
	private static int zOffset = -1;
	private static float buildingOffset = 47.58f;

	public static Vector3 newBuildingLocation;
	// Use this for initialization
	void Start () {
	
	}

	public void addNewBuilding() {
		introBuilding = true;
		currentIndex = nextIndex;

		loadMetadata (nextIndex);
	}

	public void addPreviousBuildings() {
		introBuilding = false;

		currentIndex = 1;

		loadMetadata (currentIndex);
	}

	private void loadMetadata(int id) {
		TextAsset newBuildingData = Resources.Load ("Building/" + id + "/BuildingData") as TextAsset;
		processTextData (newBuildingData.text);
	}

	private void processTextData(string data) {
		if(buildingList == null) {
			buildingList = new List<Building>();
		}

		BuildingData buildingData = new BuildingData();

		// Keys are read by position. Segment 0 is the text before the first key, segment 1 holds
		// floors and segment 2 holds index.
		string[] lines = data.Split(new string[] { "<key>" }, System.StringSplitOptions.RemoveEmptyEntries);
		buildingData.floors = getIntegerFromData (lines [1]);
		buildingData.index = getIntegerFromData (lines [2]);

		createBuilding(buildingData);

		// Example: with nextIndex 3, addPreviousBuildings loads 1, then 2, then 3, and then stops.
		if (currentIndex != nextIndex) {
			currentIndex ++;
			loadMetadata(currentIndex);
		}
	}

	private void createBuilding(BuildingData data) {
		
		Vector3 buildingLocation = new Vector3 (xVal * buildingOffset, 0,
		                                        zVal * buildingOffset);
		
		// At the corner where x equals -z and z is positive, the walker first steps one cell
		// outward onto the next ring.
		if (xVal == -zVal && zVal > 0) {
			xVal --;
			zVal ++;
		}

		xVal += xOffset;
		zVal += zOffset;

		// Turns at corners. From the start, cells (-2,1), (-2,0), (-2,-1), (-2,-2) run toward -z.
		// After that the step becomes +x, then +z at (2,-2) and -x at (2,2). The building after
		// (-2,2) lands at (-3,2) on the next ring.
		if (xVal == zVal && xVal < 0) {
			xOffset = 1;
			zOffset = 0;
		} else if (xVal == -zVal && zVal < 0){
			zOffset = 1;
			xOffset = 0;
		} else if (xVal == zVal && xVal > 0) {
			xOffset = -1;
			zOffset = 0;
		} else if (xVal == -zVal && zVal > 0) {
			zOffset = -1;
			xOffset = 0;
		}
		
		Building newBuilding = Instantiate (theBuilding);
		
		newBuilding.buildFromData (data, buildingLocation);
		
		// currentIndex equals the record being loaded, so it selects the texture folder.
		newBuilding.updateTextures (currentIndex);
		
		newestBuilding = newBuilding;

		buildingList.Add (newBuilding);

		// Runs after updateTextures has already lifted the block, so the intro building is moved
		// from its drop position to the intro location.
		if (introBuilding) {
			newBuilding.SendToIntroLocation ();
		}
	}

	public static Building GetRandomBuilding() {
		if (buildingList != null && buildingList.Count > 0) {
			int randomIndex = Random.Range(0, buildingList.Count);
			return buildingList[randomIndex];
		}
		return null;
	}

	public static Vector3 GetRandomIntersection() {
		if (buildingList != null && buildingList.Count > 0) {
			int randomIndex = Random.Range(0, buildingList.Count);
			Transform chosen = buildingList[randomIndex].transform;
			return new Vector3(chosen.position.x + 23.66f, 0.1f, chosen.position.z - 23.66f);
		}
		return new Vector3();
	}

	public string getIntegerFromData(string data) {
		// Returns the text between the first <integer> and the next </integer>. Example:
		// "floors</key><integer>3</integer>" yields "3". Some text must come before the tag,
		// because empty entries are removed and index 1 would otherwise be missing.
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

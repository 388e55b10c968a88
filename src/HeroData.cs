/*
 * Holds one hero's parsed fields as raw strings; gender M or F and size N or L select the prefab,
 * and the two power codes are matched by getHeroesByPower.
 */
using UnityEngine;

public class HeroData {

	public string heroName;
	public string power1;
	public string power2;
	public string gender;
	public string index;
	public string size;

	public HeroData () {

	}

	public void DebugData() {
		Debug.Log (" Hero --------------");
		Debug.Log ("Name: " + heroName);
		Debug.Log ("Gender: " + gender);
		Debug.Log ("Size: " + size);
		Debug.Log ("Power 1: " + power1);
		Debug.Log ("Power 2: " + power2);
		Debug.Log ("Index: " + index);
		Debug.Log (" -------------------");
	}
}

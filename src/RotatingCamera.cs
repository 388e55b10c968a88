using UnityEngine;

/// <summary>
/// Holds the camera reference for the rotating view.
/// </summary>
public class RotatingCamera : MonoBehaviour {

	public Camera cam;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void moveTo(float xVal, float zVal) {
		transform.position = new Vector3 (xVal, transform.position.y, zVal);
	}
}

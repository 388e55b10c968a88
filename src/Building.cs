/*
 * Turns one parsed building record into a block in the scene. BuildingManager instantiates the
 * prefab and calls buildFromData, which stretches the four walls to the floor count, places the
 * top, records the home position and hides the block. It then calls updateTextures, which applies
 * the texture, shows the renderers, lifts the block and turns gravity on so it falls into place.
 * homeLocation lets later code bring the block back after SendToIntroLocation has moved it away.
 */
using UnityEngine;

public class Building : MonoBehaviour {

	public GameObject top;
	public GameObject front;
	public GameObject back;
	public GameObject right;
	public GameObject left;
	private Vector3 homeLocation;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Covers every Renderer on this object and its children, so the walls and the top appear or
	/// disappear together.
	/// </summary>
	public void ShowBuilding() {
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();

		// Enable rendering:
		foreach (Renderer component in rendererComponents) {
			component.enabled = true;
		}
	}

	public void HideBuilding() {
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		
		// Disable rendering:
		foreach (Renderer component in rendererComponents) {
			component.enabled = false;
		}
	}

	public void DropIn() {
		// Raises the block 50 units above where it is; once gravity is on, the Rigidbody falls
		// back down from that height.
		transform.position = new Vector3(transform.position.x, transform.position.y + 50, transform.position.z);
		this.GetComponent<Rigidbody>().useGravity = true;
	}

	public void buildFromData(BuildingData data, Vector3 newLocation) {
		// The floor count is parsed here, so a non-integer string throws FormatException. Example:
		// "3" gives 0.082 + 2.6397 + 0.345 = 3.0667.
		float wallHeight = 0.082f + (0.8799f * int.Parse(data.floors)) + 0.345f;

		front.transform.localScale = new Vector3(front.transform.localScale.x, front.transform.localScale.y, wallHeight);
		back.transform.localScale = new Vector3(back.transform.localScale.x, back.transform.localScale.y, wallHeight);
		right.transform.localScale = new Vector3(right.transform.localScale.x, right.transform.localScale.y, wallHeight);
		left.transform.localScale = new Vector3(left.transform.localScale.x, left.transform.localScale.y, wallHeight);

		// Each wall's local y is five times its new z scale, which is half the top's ten-times
		// height. For 3 floors the walls sit at 15.33 and the top at 30.67.
		front.transform.localPosition = new Vector3(front.transform.localPosition.x, front.transform.localScale.z * 5f, front.transform.localPosition.z);
		back.transform.localPosition = new Vector3(back.transform.localPosition.x, back.transform.localScale.z * 5f, back.transform.localPosition.z);
		right.transform.localPosition = new Vector3(right.transform.localPosition.x, right.transform.localScale.z * 5f, right.transform.localPosition.z);
		left.transform.localPosition = new Vector3(left.transform.localPosition.x, left.transform.localScale.z * 5f, left.transform.localPosition.z);
		top.transform.localPosition = new Vector3(top.transform.localPosition.x,  front.transform.localScale.z * 10, top.transform.localPosition.z);

		transform.position = newLocation;
		homeLocation = newLocation;

		HideBuilding();
	}

	public void SendToIntroLocation() {
		transform.position = new Vector3(-5000, 0, 0);
	}

	public void SendToHomeLocation() {
		transform.position = homeLocation;
	}

	public void updateTextures(int id) {
		// Gravity stays off while the texture is swapped, and DropIn turns it back on only after
		// the block has been lifted.
		this.GetComponent<Rigidbody>().useGravity = false;

		Texture theTexture = Resources.Load ("Building/" + id + "/building") as Texture;

		front.GetComponent<Renderer>().material.SetTexture("_MainTex", theTexture);
		back.GetComponent<Renderer>().material.SetTexture("_MainTex", theTexture);
		right.GetComponent<Renderer>().material.SetTexture("_MainTex", theTexture);
		left.GetComponent<Renderer>().material.SetTexture("_MainTex", theTexture);
		
		ShowBuilding ();
		DropIn ();

		GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController>().StartPanelTimer();
	}
}

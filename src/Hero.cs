/*
 * Controls one hero instance: its texture, animator triggers, placement and simple forward motion.
 * HeroManager calls updateTextures once after instantiation. That call caches the Animator that
 * every Assign action method needs, then parks the hero through HeroManager.SendToLimbo. Panels
 * then move, rotate and animate the hero, and return it to limbo during cleanup.
 */
using UnityEngine;

public class Hero : MonoBehaviour {

	public GameObject mesh;
	public GameObject armature;
	public HeroData data;

	private WWW metadataLoader;
	private Animator currentAnimator;
	public RuntimeAnimatorController mecanimController;
	public RuntimeAnimatorController blenderController;

	private bool shouldAnimate;
	private float speed;

	private string waitingAction;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (shouldAnimate) {
			// Moves along the hero's own forward axis at speed units per second, independent of
			// frame rate, only while AnimateForward has switched motion on.
			gameObject.transform.Translate(Vector3.forward * Time.deltaTime * speed);
		}
	}

	public void MoveTo(Vector3 loc) {
		gameObject.transform.position = loc;
	}

	public void RotateTo(Vector3 rot) {
		// Adds to the current angles rather than replacing them, so (0, 90, 0) turns the hero a
		// further 90 degrees.
		gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x + rot.x, gameObject.transform.eulerAngles.y + rot.y, gameObject.transform.eulerAngles.z + rot.z);
	}

	public void AnimateForward(float newSpeed) {
		speed = newSpeed;
		shouldAnimate = true;
	}

	public void ResetLocation() {
		// Stops motion and parks the hero at x 8000 with a fixed facing and armature pose.
		shouldAnimate = false;
		gameObject.transform.eulerAngles = new Vector3 (0, 180, 0);
		armature.transform.eulerAngles = new Vector3 (270, 0, 0);
		gameObject.transform.position = new Vector3 (8000,0,0);
	}

	private void heroLoadComplete() {
		HeroManager.SendToLimbo (this);
	}

	public void HideHero() {
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		
		// Disable rendering:
		foreach (Renderer component in rendererComponents) {
			component.enabled = false;
		}
	}

	public void ShowHero() {
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		
		// Enable rendering:
		foreach (Renderer component in rendererComponents) {
			component.enabled = true;
		}
	}

	public void AssignMecanimAction(string actionID) {
		// The controller is swapped before the trigger fires, so the trigger name is looked up in
		// the Mecanim controller.
		currentAnimator.runtimeAnimatorController = mecanimController;
		currentAnimator.SetTrigger(actionID);
	}

	public void PerformWaitingMecanimAction() {
		Debug.Log ("2---- invoke");
		AssignMecanimAction(waitingAction);
	}

	public void AssignBlenderAction(string actionID) {
		currentAnimator.runtimeAnimatorController = blenderController;
		currentAnimator.SetTrigger(actionID);
	}

	public void PerformWaitingBlenderAction() {
		AssignBlenderAction (waitingAction);
	}

	public void AssignTimedMecanimAction(string actionID, float time) {
		// Only one pending action is kept. A second timed call before the first fires overwrites
		// it, and both delayed invocations then run the newer action. Invoke finds the method by
		// name, so renaming it breaks the delay.
		waitingAction = actionID;
		Debug.Log ("1---- waiting to invoke");
		Invoke ("PerformWaitingMecanimAction", time);
	}

	public void AssignTimedBlenderAction(string actionID, float time) {
		waitingAction = actionID;
		Invoke ("PerformWaitingBlenderAction", time);
	}

	public void updateTextures(int id) {
		shouldAnimate = false;
		currentAnimator = GetComponent<Animator> ();
		
		Texture newHeroTexture = Resources.Load ("Hero/" + id + "/hero") as Texture;

		mesh.GetComponent<Renderer>().material.SetTexture("_MainTex", newHeroTexture);
		
		heroLoadComplete ();
	}

}

/*
 * Base for timed scenes. startTime is taken at construction, and UpdatePanel ends the panel once
 * panelTime seconds pass by asking GameController for the next one. Cleanup parks the panel's
 * heroes in limbo.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel {

	public float panelTime;
	public float startTime;

	public List<Hero> heroes;

	public Panel() {
		startTime = Time.time;
	}

	public virtual void UpdatePanel() {
		if (Time.time >= (panelTime + startTime)) {
			EndPanel();
		}
	}

	public virtual void StartTimer() {

	}

	public virtual void EndPanel() {
		GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ().LoadNextPanel ();
	}

	public virtual void PanelCleanup() {
		if (heroes != null) {
			for (int i = 0; i < heroes.Count; i++) {
				HeroManager.SendToLimbo (heroes[i]);
			}
		}
	}

}

/*
 * On click, loads the urban court scene and sends tap 2 to the RPG.
 */
using UnityEngine;

public class loadCourt : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	void OnClick () {
		Application.LoadLevel("LocationUrbanOptimized");
		TennisLib.GameManager().rpg.ActionTap(2);
	}
}

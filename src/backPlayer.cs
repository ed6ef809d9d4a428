using UnityEngine;
using UnityEngine.UI;

public class backPlayer : MonoBehaviour {
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Escape is the Android back button here; it returns to the player scene.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Application.LoadLevel("Player");
		}
	}
}

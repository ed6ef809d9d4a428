/*
 * Loads the Category scene when a click or touch release hits a 3D collider named Back, or when
 * Escape is released.
 */
using UnityEngine;

/*
 * Handle the game when player touched the Home Button
 */
public class Balik : MonoBehaviour
{
	void Update ()
	{
		if(Input.GetMouseButtonUp(0)) {
			Debug.Log("Mouse is down");
			RaycastHit hitInfo = new RaycastHit();
			// Physics.Raycast only detects 3D colliders, so Back needs one.
			bool hit = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hitInfo);
			if (hit) {
				Debug.Log("Hit " + hitInfo.transform.gameObject.name);
				if(hitInfo.transform.gameObject.name == "Back") {
					Application.LoadLevel("Category");
				}
			}
		}
		if (Input.GetKeyUp(KeyCode.Escape)) {
			Application.LoadLevel("Category");
		}
	}
}

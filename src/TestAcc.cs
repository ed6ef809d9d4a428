using UnityEngine;

/// <summary>
/// Debug display that shows the accelerometer axes and the event count.
/// </summary>
public class TestAcc : MonoBehaviour {
    private static Vector3 dir = new Vector3(0, 0, 0);

    // Use this for initialization
    void Start () {
 		
	}
	
	// Update is called once per frame
	void Update () {
        dir.x = Input.acceleration.x;
        dir.y = Input.acceleration.y;
        dir.z = Input.acceleration.z;

        // Writes the text twice each frame, with the event count added on the second write.
        gameObject.GetComponent<TextMesh>().text = dir.x + "\n" + dir.y + "\n" + dir.z + "\n";

        gameObject.GetComponent<TextMesh>().text += "\n" + Input.accelerationEventCount;
    }
}

/*
 * Returns to scene 0 half a second after a touch drags downward, meaning a Moved phase whose
 * `deltaPosition.y` is below -1. `endPosition` keeps the last delta, so after such a drag Update
 * starts another BackMenu coroutine every frame until the scene changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TestDP : MonoBehaviour {
    private Vector2 endPosition = Vector2.zero;

    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);

            switch (touch.phase)
            {
                case TouchPhase.Moved:
                endPosition = touch.deltaPosition;
                
                break;
            }
        }

        // A drag that ends moving up or sideways leaves a delta that never triggers this.
        if (endPosition != Vector2.zero)
        {
            if (endPosition.y < -1)
            {
                StartCoroutine(BackMenu());
            }
        }
	}

    IEnumerator BackMenu()
    {
        yield return new WaitForSeconds(0.5f);
        
        Application.LoadLevel(0);
    }
}

/*
 * Four-page image viewer driven by horizontal swipes of the first touch. A swipe longer than
 * `minSwipeDistX` moves back one page when it goes right and forward one page when it goes left,
 * staying within pages 1 to 4. Update shows the sprite for the current `spriteID` before reading
 * input, so a page change appears on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwipeDetector : MonoBehaviour {
    public float minSwipeDistY;
    public float minSwipeDistX;
    public Image imageM;
    public Sprite m1;
    public Sprite m2;
    public Sprite m3;
    public Sprite m4;

    private int spriteID; 
    
    private Vector2 startPos;

    void Start () {
       spriteID = 1;
    }

    void Update () {
       if (spriteID == 1){
          imageM.sprite = m1;
       }
       if (spriteID == 2){
          imageM.sprite = m2;
       }
       if (spriteID == 3){
          imageM.sprite = m3;
       }
       if (spriteID == 4){
          imageM.sprite = m4;
       }
       if (Input.touchCount > 0){
          Touch touch = Input.touches[0];
          switch (touch.phase){
          case TouchPhase.Began :
             startPos = touch.position;
             break;
          case TouchPhase.Ended :
             // Only the horizontal distance counts, as an absolute value: a start at x 100 and an
             // end at 300, with a minimum of 150, give 200 and a positive sign, so the viewer
             // moves back one page.
             float swipeDistX = (new Vector3 (touch.position.x, 0, 0) - new Vector3 (startPos.x, 0, 0)).magnitude;
             if (swipeDistX > minSwipeDistX){
                float swipeValueX = Mathf.Sign (touch.position.x - startPos.x);
                if (swipeValueX > 0){
                   if (spriteID == 2){
                      Debug.Log("p2Back");
                  spriteID = 1;
                   }else if (spriteID == 3){
                      Debug.Log("p3Back");
                  spriteID = 2;
                   }else if (spriteID == 4){
                      Debug.Log("p4Back");
                  spriteID = 3;
                   }
                }else if (swipeValueX < 0){
                   // A left swipe on page 4 and a right swipe on page 1 change nothing.
                   if (spriteID == 1){
                      Debug.Log("p1Next");
                  spriteID = 2;
                   }else if (spriteID == 2){
                      Debug.Log("p2Next");
                  spriteID = 3;
                   }else if (spriteID == 3){
                      Debug.Log("p3Next");
                  spriteID = 4;
                   }
                }
             }
             break;
          }
       }
    }
}

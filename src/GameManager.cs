/*
 * Runs one timed round of a guessing game. It loads words or sprites for the chosen category,
 * counts down, then shows items one at a time in random order without repeats. Each frame, Update
 * reads a tap on the left or right half of the screen, or the device's tilt, and files the shown
 * item as correct or passed. That starts a one-second feedback coroutine, which then calls
 * NewItem. The round ends when the timer reaches zero or when NewNumber runs out of unused
 * indices; both paths copy list counts into the static totals before loading the Score scene, and
 * the static lists outlive the scene so the score screen can read them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour 
{
	/// <summary>
	/// Set only in sprite mode (categoryIndex 1); in other modes it stays at the null that StartUp
	/// assigns.
	/// </summary>
	private static Sprite[] spriteList;
	public static ArrayList wordList = new ArrayList();
	/// <summary>
	/// Indices already drawn by NewNumber this round; together with countAll it keeps items from
	/// repeating.
	/// </summary>
	private static ArrayList randList = new ArrayList();
	public static ArrayList correctList = new ArrayList();
	public static ArrayList wrongList = new ArrayList();
	public static List<Sprite> correctSpriteList = new List<Sprite>();
	public static List<Sprite> wrongSpriteList = new List<Sprite>();
	public static int totalCorrectScore;
	public static int totalWrongScore;
	private TimeManager timeM;
	/// <summary>
	/// True once the timer has run out; recomputed at the top of every Update.
	/// </summary>
	bool timeU = true;
	
	public GameObject background;
    public Text mainText;
    public Image mainImage;

	private bool correct;
	private bool pass;
	private bool canTap;

	private int firstInd;
	/// <summary>
	/// Index returned by the latest NewNumber call; -1 means every item has been shown, which stops
	/// further draws and passes.
	/// </summary>
	private int temp;
	private int countCorrect;

	/// <summary>
	/// Count of distinct indices drawn; as an instance field it starts at zero in each new scene.
	/// </summary>
	private int countAll;

	/// <summary>
	/// Index of the item on screen, used to file it into the correct or wrong list.
	/// </summary>
	private int used;
	/// <summary>
	/// Keeps the ten-second warning sound to a single play per round.
	/// </summary>
	private int countSFX;
	/// <summary>
	/// Static, so the touch branch in Update tests the tilt stored in the last frame without
	/// touches.
	/// </summary>
	private static Vector3 dir  = new Vector3(0.0f, 0.0f, 0.0f);
		

	void Start() 
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		timeM = GameObject.Find("TimeText").GetComponent<TimeManager>();
        // StartCoroutine runs StartUp up to its first wait at once, so the lists are loaded before
        // the resets below, and randList is still cleared before StartUp draws its first index.
        StartCoroutine( StartUp(1.5f) );
        TimeManager.timeLeft = SetTetapan.masa;

        //reset points
        totalCorrectScore = 0;
        totalWrongScore = 0;
        correctList.Clear();
        wrongList.Clear();
        randList.Clear();

        correctSpriteList.Clear();
        wrongSpriteList.Clear();

        
	}
	
	void Update() 
	{
		if( TimeManager.getTime() > 0 ) { timeU = false; } else { timeU = true; }

		if( timeM.enabled && !timeU )
        {
		  if( Input.touchCount > 0 )
		  {
				 Touch t = Input.GetTouch( 0 );
				 // A single tap ending on the left half counts as correct and on the right half as
				 // pass; the stored tilt also counts, with stricter thresholds than the no-touch
				 // branch, so a z of 0.65 counts as correct without touches but not during one.
				 // Every check needs canTap, so nothing registers during the countdown or
				 // feedback.
				 correct = ( t.phase == TouchPhase.Ended && t.tapCount == 1 && t.position.x < Screen.width/2 && canTap ) || ( dir.z >= 0.7 && canTap == true );
				 pass = (t.phase == TouchPhase.Ended && t.tapCount == 1 && t.position.x > Screen.width/2 && canTap ) || ( dir.z <= -0.7 && canTap == true );
		  }
		  else 
		  {
				dir.z = Input.acceleration.z; //device's front facing
				pass = ( dir.z <= -0.9 && canTap == true );
				correct = ( dir.z >= 0.6 && canTap == true );
		  }
        }
        

        if( !timeU ) 
        {
        	if( TimeManager.getTime() == 10 && countSFX == 0 )
        	{ 
        		SoundManager.instance.PlaySFX("10SecCountdown");
        		countSFX++;
        	}
	      // The coroutine sets canTap to false before its first wait, so on the next frame correct
	      // and pass evaluate false and the item is filed only once.
	      if( correct ) 
	      {
            if(Category.categoryIndex == 1)
            {
              correctSpriteList.Add( spriteList[used] );
            }
            else
            {
              correctList.Add( wordList[used] );
            }

	      	StartCoroutine( Correct() );
	      }

	      else if( pass )
	      {
            if(Category.categoryIndex == 1)
            {
              wrongSpriteList.Add( spriteList[used] );
            }
            else
            {
              wrongList.Add( wordList[used] );
            }
	      	

	      	// A temp of -1 means the items are exhausted, so no feedback round is started.
	      	if( temp != -1  )
	      	{
	      		StartCoroutine( Pass() );
	      	}
	      	

	      }
	  } 
      else if( timeM.enabled )
      {
        // Disabling the timer makes this branch run once and stops input reading;
        // StopAllCoroutines drops any pending feedback so NewItem is not reached after time is up.
        timeM.enabled = false;
      	StopAllCoroutines();
      	StartCoroutine( GoingToScore() );
      }
	}

	private IEnumerator GoingToScore()
	{
		mainImage.gameObject.SetActive(false);
		mainText.gameObject.SetActive(true);
        mainText.text = "Masa Tamat!";

        // Only the lists that match the current mode are counted.
        if(Category.categoryIndex == 1)
        {
          totalCorrectScore = correctSpriteList.Count;
          totalWrongScore = wrongSpriteList.Count;
        }
        else
        {
          totalCorrectScore = correctList.Count;
          totalWrongScore = wrongList.Count;
        }
      
        
        yield return new WaitForSeconds(2f);

        SceneManager.LoadScene("Score");
	}

	private IEnumerator CompleteAll()
	{
		// Only one pair of lists is filled in a round, the sprites or the words.
		totalCorrectScore = correctList.Count + correctSpriteList.Count;
		totalWrongScore = wrongList.Count + wrongSpriteList.Count;
		yield return new WaitForSeconds(2f);

        SceneManager.LoadScene("Score");
	}

	private IEnumerator Correct()
	{
		countCorrect++;
        if(Category.categoryIndex == 1)
        {
			mainImage.gameObject.SetActive(false);
		    mainText.gameObject.SetActive(true);
        }

        Camera.main.backgroundColor = new Color(0.0f, 0.6392157f, 0.53333336f);
        background.SetActive( false );
        canTap = false;
        SoundManager.instance.PlaySFX("CorrectSound");
        mainText.color = Color.white;
        mainText.text = "Betul";
        // Input stays blocked for this second because canTap is false.
        yield return new WaitForSeconds(1f);
        mainText.color = Category.categoryTextColor;
        canTap = true;
        background.SetActive( true );
        Camera.main.backgroundColor = Color.cyan;
        NewItem();
	}

	private IEnumerator Pass()
	{
        if(Category.categoryIndex == 1)
        {
		    mainImage.gameObject.SetActive(false);
		    mainText.gameObject.SetActive(true);
        }
        Camera.main.backgroundColor = new Color(0.92941177f, 0.43137255f, 0.42352942f);
        background.SetActive( false );
        canTap = false;
        SoundManager.instance.PlaySFX("PassSound");
        mainText.color = Color.white;
        mainText.text = "Pas";
        yield return new WaitForSeconds(1f);
        mainText.color = Category.categoryTextColor;
        canTap = true;
        background.SetActive( true );
        Camera.main.backgroundColor = Color.cyan;
        NewItem();
	}

	/// <summary>
	/// Draws the next unused index for the current mode and shows it. When NewNumber returns -1, it
	/// shows the finish message and ends the round through CompleteAll, and disabling the timer
	/// keeps the time-out branch in Update from also firing.
	/// </summary>
	private void NewItem()
	{
        if ( temp != -1 )
        {
          if(Category.categoryIndex == 1)
          {
          	mainText.gameObject.SetActive(false);
          	temp = NewNumber(spriteList.Length-1);
          	mainImage.gameObject.SetActive(true);
          	
            if ( temp != -1 ) { mainImage.sprite = spriteList[ temp ]; }
          }
          else
          {
          	temp = NewNumber(wordList.Count-1);
          	if ( temp != -1 ) { mainText.text = "" + wordList[ temp ]; }
          }
            used = temp;
        }

        if ( temp == -1 )
        {
          mainImage.gameObject.SetActive(false);
          mainText.gameObject.SetActive(true);
          mainText.text = "Selesai semua!";
          StartCoroutine( CompleteAll() ); 
          timeM.enabled = false;
        }
	}
	
	private IEnumerator StartUp(float second)
	{		
		
		wordList.Clear();
		spriteList = null;
		

		background.GetComponent<Image>().color = Category.categoryBackgroundColor;
		mainText.text = Category.category;
		mainText.color = Category.categoryTextColor;

		
		mainImage.gameObject.SetActive(false);

        if(Category.categoryIndex == 1)
        {
          spriteList = Category.categoryImageList;
        }
        else if(Category.categoryIndex == 2) //category dibuat
        {
        	wordList.AddRange(SaveWord.mly);
        }
        else
        {
          wordList.AddRange(Category.categoryWordList);
        }

		yield return new WaitForSeconds(second);
		SoundManager.instance.PlaySFX("GameStart");

		// Five one-second steps, showing 5 down to 1, before input is allowed.
		for( int i=5; i>0; i-- ) // starting count down
		{
            mainText.text = "Bersedia\n" + i;
			yield return new WaitForSeconds(1f);
		}
        Camera.main.backgroundColor = Color.cyan;
      
        timeM.enabled = true;
        canTap = true;
        GameObject.Find("Time").GetComponent<Image>().enabled = true;
        

        if(Category.categoryIndex == 1)
        {
		    // This draw also enters randList, so NewItem never shows the first item again.
		    firstInd = NewNumber(spriteList.Length-1);
		    
		    mainImage.gameObject.SetActive(true);
		    mainImage.sprite = spriteList[ firstInd ];

		    mainText.gameObject.SetActive(false);
        }
        else
        {
           firstInd = NewNumber(wordList.Count-1);
           
           mainText.text = "" + wordList[ firstInd ];
        }

        used = firstInd;
	}

	/// <summary>
	/// Returns a random index in 0..r not drawn before, retrying on repeats, or -1 once countAll
	/// reaches r+1. With three items r is 2: after three successful draws countAll is 3, the loop
	/// is skipped and -1 comes back. An empty list gives r = -1 and returns -1 at once.
	/// </summary>
	private int NewNumber(int r)
	{
      int number = -1;
      while( number == -1 && countAll!=r+1 )
      {
      	number = Random.Range(0, r+1);

      	if( !randList.Contains(number) ) { randList.Add(number); countAll++; }
      	else { number = -1; }
      } 

      


      return number;
	}

  /// <summary>
  /// Stops sound effects before leaving for the Category scene.
  /// </summary>
  public void returnToCategory()
  {
  	SoundManager.instance.stopSFX();
  	SceneManager.LoadScene("Category");
  }
} 

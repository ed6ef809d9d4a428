/*
 * Settings screen that keeps the sound state and the round length in static fields, so the choices
 * last across scene loads in one session. Start finds the five toggles by object name and restores
 * their states from `soundToggleID` and `timeToggleID`. The handlers act only when their own
 * toggle turns on, then switch off its siblings and update the static values; `masa` is later
 * copied into the round timer by Sport.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SetTetapan : MonoBehaviour {

    Toggle bukak;
    Toggle tutup;
    Toggle enam;
    Toggle sembilan;
    Toggle duabelas;
    /// <summary>
    /// Round length in seconds, copied into TimeManager.timeLeft when Sport starts.
    /// </summary>
    public static float masa = 60.0f;
    /// <summary>
    /// 0 means sound on, 1 means muted.
    /// </summary>
    public static int soundToggleID = 0;
    /// <summary>
    /// 0, 1 and 2 pick round lengths of 60, 90 and 120 seconds.
    /// </summary>
    public static int timeToggleID = 0;

	// Use this for initialization
	void Start () {
		// Lookups are by object name, so renaming any of these objects makes Start fail.
		bukak = GameObject.Find("ToggleOn").GetComponent<Toggle>();
        tutup = GameObject.Find("ToggleOff").GetComponent<Toggle>();
        enam = GameObject.Find("Toggle60").GetComponent<Toggle>();
        sembilan = GameObject.Find("Toggle90").GetComponent<Toggle>();
        duabelas = GameObject.Find("Toggle120").GetComponent<Toggle>();

		//ToggleGroupSetting
		if (soundToggleID == 0)
		{
			bukak.isOn = true;
			tutup.isOn = false;
		}
		else if (soundToggleID == 1)
		{
			bukak.isOn = false;
			tutup.isOn = true;
		}

		if (timeToggleID == 0)
		{
			enam.isOn = true;
			sembilan.isOn = false;
			duabelas.isOn = false;
		}
		else if (timeToggleID == 1)
		{
			enam.isOn = false;
			sembilan.isOn = true;
			duabelas.isOn = false;
		}
		else if (timeToggleID == 2)
		{
			enam.isOn = false;
			sembilan.isOn = false;
			duabelas.isOn = true;
		}
	}
	
	/// <summary>
	/// Acts only when the On toggle is on; when `mute` switches this toggle off, the check fails,
	/// so the two handlers don't undo each other. AudioListener.volume is global, so the setting
	/// covers every scene.
	/// </summary>
	public void unmute()
	{
		if (bukak.isOn == true)
		{
			tutup.isOn = false;
			AudioListener.volume = 1;
			soundToggleID = 0;
		}
	}

	public void mute()
        {
            if (tutup.isOn == true)
            {
                bukak.isOn = false;
                AudioListener.volume = 0;
				soundToggleID = 1;
			}
        }
  
        /// <summary>
        /// For example, turning on Toggle90 runs `sembilan1`, which clears the other two toggles
        /// and sets `masa` to 90 and `timeToggleID` to 1.
        /// </summary>
        public void enam1()
        {
            if (enam.isOn == true)
            {
                sembilan.isOn = false;
                duabelas.isOn = false;
                masa = 60.0f;
				timeToggleID = 0;
			}
            
        }

        public void sembilan1()
        {
            if (sembilan.isOn == true)
            {
                enam.isOn = false;
                duabelas.isOn = false;
                masa = 90.0f;
				timeToggleID = 1;
			}
            
        }

        public void duabelas1()
        {
            if (duabelas.isOn == true)
            {
                enam.isOn = false;
                sembilan.isOn = false;
                masa = 120.0f;
				timeToggleID = 2;
			}
            
        }
        public void goMenu()
        {
            SoundManager.instance.PlaySFX("Button");
            SceneManager.LoadScene("Mainmenu");
	}
}

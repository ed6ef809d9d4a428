/*
 * Persistent singleton that plays named sound effects. Awake keeps the first instance across scene
 * loads and destroys later copies; Start takes the first two AudioSource components on the object
 * as the music and effects speakers. PlaySFX and GetClip look up clips by name in `soundBank`,
 * which is filled in the Inspector.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    [System.Serializable]
    public struct SoundEffect
    {
        public string name;
        public AudioClip clip;
    }

    [HideInInspector] public static SoundManager instance;
    [HideInInspector] public static AudioSource speakerBGM;
    [HideInInspector] public static AudioSource speakerSFX;
    public SoundEffect[] soundBank;

    /// <summary>
    /// Last effect found by name; a repeat of the same name plays it without searching the bank.
    /// </summary>
    private SoundEffect prevSFX;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if(instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start ()
    {
        // Needs at least two AudioSources on the object; their order decides which one carries
        // music and which carries effects.
        speakerBGM = GetComponents<AudioSource>()[0];
        speakerSFX = GetComponents<AudioSource>()[1];
	}

    public void stopSFX()
    {
        speakerSFX.Stop();
    }

    public void PlaySFX(string name)
    {
        if(name == prevSFX.name)
        {
            speakerSFX.PlayOneShot(prevSFX.clip);
        }
        else
        {
            // An unknown name plays nothing and leaves the cached effect unchanged.
            for (int i = 0; i < soundBank.Length; i++)
            {
                if (name == soundBank[i].name)
                {
                    speakerSFX.PlayOneShot(soundBank[i].clip);
                    prevSFX = soundBank[i];
                    break;
                }
            }
        }
    }

    public AudioClip GetClip(string name)
    {
        for (int i = 0; i < soundBank.Length; i++)
        {
            if (name == soundBank[i].name)
            {
                return soundBank[i].clip;
            }
        }
        // Returns null when no entry has the name.
        return null;
    }
}

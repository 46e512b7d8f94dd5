/*
 * Keeps one background music player alive across scene loads: the first instance to wake becomes
 * the shared instance and starts playing, and Stop silences and destroys it.
 */
using UnityEngine;

class MusicManager : MonoBehaviour
{
    private static MusicManager _instance;

    public static MusicManager instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = FindObjectOfType<MusicManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }


    // Awake is called when the script instance is being loaded
    private void Awake()
    {
        if(_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad( this );
            Play();
        }
        else
        {
            if(this != _instance.gameObject)
            {
                Destroy( gameObject );
            }
        }
    }

    public void Play() {
        GetComponent<AudioSource>().Play();
    }

    public void Stop() {
        GetComponent<AudioSource>().Stop();
        // After the destroy, Unity's null comparison treats _instance as null, so a MusicManager
        // waking in a later scene becomes the new instance.
        Destroy( gameObject );
    }
}

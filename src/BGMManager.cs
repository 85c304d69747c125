/*
 * Plays background music through one persistent AudioSource, loading clips named BGM_n from
 * Resources; duplicate managers destroy themselves in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BGMManager : MonoBehaviour
{
    private static BGMManager instance = null;

    [HideInInspector]
    public AudioSource AS = null;

    /// <summary>
    /// Falls back to a scene search when no Awake has run yet, and can still return null if none
    /// exists.
    /// </summary>
    public static BGMManager Call()
    {
        if (instance == null)
        {
            instance = FindObjectOfType<BGMManager>();
        }
        return instance;
    }

    private void Awake()
    {
        if (instance == null) instance = this;
    }

    private void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    /// <summary>
    /// BGM_0 plays at startup, and the AudioSource is fetched only here, so PlayBGM must not be
    /// called before Start.
    /// </summary>
    private void Start()
    {
        if (instance == this)
        {
            DontDestroyOnLoad(this.gameObject);
            AS = this.gameObject.GetComponent<AudioSource>();
            AS.clip = Resources.Load<AudioClip>(string.Format("Sounds/BGM/BGM_{0}", 0));
            AS.Play();
        }
        else
        {
            Destroy(this.gameObject);
        }

    }

    /// <summary>
    /// Loads the clip by number, for example 3 becomes "Sounds/BGM/BGM_3", then restarts playback
    /// with it.
    /// </summary>
    public void PlayBGM(int _BgmNumber)
    {
        AS.clip = Resources.Load<AudioClip>(string.Format("Sounds/BGM/BGM_{0}", _BgmNumber));
        AS.Play();
    }


}

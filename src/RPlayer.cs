/*
 * Plays background music and up to four parallel clips through AudioSources that it adds to its
 * own GameObject. Start publishes the component as the static Instance and creates the sources, so
 * Instance stays unset until Start runs, and callers elsewhere test RPlayer.Instance before using
 * it. Each Play method reassigns its clip and starts its source, and each Stop method stops that
 * source.
 */
using UnityEngine;

public class RPlayer : MonoBehaviour {

    public static RPlayer Instance ;
    [Header("Music Clip")]
    public bool MusicPlayDefault = true;
    private AudioSource musicsource;
    public AudioClip music;
    public bool MusicLoop = true;
    [Range(0,1)]
 public   float musicvolume = 1;
    [Header("Parallel Clip1")]
    public AudioClip ParallelClip1;
    public bool clip1loop;
    private AudioSource clip1source;
    [Header("Parallel Clip2")]
    public AudioClip ParallelClip2;
    public bool clip2loop;
    private AudioSource clip2source;
    [Header("Parallel Clip3")]
    public AudioClip ParallelClip3;
    public bool clip3loop;
    private AudioSource clip3source;
    [Header("Parallel Clip4")]
    public AudioClip ParallelClip4;
    public bool clip4loop;
    private AudioSource clip4source;
    
	// Use this for initialization
	void Start () {
        Instance = this;
        musicsource = gameObject.AddComponent<AudioSource>();
        musicsource.volume = musicvolume;
        musicsource.clip = music;
        musicsource.loop = MusicLoop;

        if (MusicPlayDefault)
        {
            musicsource.Play();
        }

        // A parallel source exists only if its clip was assigned before Start, so PlayClip1 to
        // PlayClip4 and their Stop methods need that clip to be set.
        if (ParallelClip1 != null)
        {

            clip1source = gameObject.AddComponent<AudioSource>();
            clip1source.loop = clip1loop;
        }

        if (ParallelClip2 != null)
        {

            clip2source = gameObject.AddComponent<AudioSource>();
            clip2source.loop = clip2loop;
        }

        if (ParallelClip3 != null)
        {

            clip3source = gameObject.AddComponent<AudioSource>();
            clip3source.loop = clip3loop;
        }

        if (ParallelClip4 != null)
        {

            clip4source = gameObject.AddComponent<AudioSource>();
            clip4source.loop = clip4loop;
        }
	}

    public void PlayMusic()
    {
        musicsource.Play();
    }

    public void StopMusic()
    {
        musicsource.Stop();
    }

    public void PlayClip1()
    {
			this.clip1source.clip = this.ParallelClip1;
			// AudioSource.Play restarts the clip from the beginning if it is already playing, so
			// quick repeated calls cut each other off instead of overlapping.
			this.clip1source.Play();
    
    }
    
    public void StopClip1()
    {
        clip1source.Stop();
    }
    
    
    public void PlayClip2()
    {
        clip2source.clip = ParallelClip2; 
        clip2source.Play();
    }
    
    public void StopClip2()
    {
        clip2source.Stop();
    }
    
    
    public void PlayClip3()
    {
        clip3source.clip = ParallelClip3; 
        clip3source.Play();
    }

    public void StopClip3()
    {
        clip3source.Stop();
    }

    public void PlayClip4()
    {
        clip4source.clip = ParallelClip4;
        clip4source.Play();
    }

    public void StopClip4()
    {
        clip4source.Stop();
    }
}

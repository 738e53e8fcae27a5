/*
 * Plays an opening clip once at start, then can switch to one of three other clips picked at
 * random. Update pushes musicVolume to the AudioSource every frame, and runs randomPlay once each
 * time stop is cleared before setting stop again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.AI;
using System;

public class Audio : MonoBehaviour 
{
	
	public AudioSource audioSource;
	public AudioClip otherClip0;
    public AudioClip otherClip1;
    public AudioClip otherClip2;
    public AudioClip otherClip3;
    public float musicVolume;
    public float randomNum;
    /// <summary>
    /// Records which clip was last started: 0 for the opening clip, 1 to 3 for the random ones.
    /// </summary>
    public int state;

    public bool stop;


    // Use this for initialization
    void Start ()
	{
		musicVolume = 0.5f;//音量
		createVoice();
		stop = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		audioSource.volume = musicVolume;
		if(!stop)
		{
			randomPlay();
			stop = true;
		}
	}
    
    private void randomPlay()
    {
        randomNum=UnityEngine.Random.Range(1f, 4f);

        if(randomNum>=1 && randomNum<2)
        {
            state = 1;
            audioSource.clip = otherClip1;
            audioSource.Play();       
        }
        else if(randomNum>=2 && randomNum<3)
        {
            state = 2;
            audioSource.clip = otherClip2;
            audioSource.Play();
        }
        else if(randomNum>=3 && randomNum<=4)
        {
            state = 3;
            audioSource.clip = otherClip3;
            audioSource.Play();
        }
    }

    private void createVoice()
    { 
        state = 0;
        audioSource.clip = otherClip0;
        audioSource.Play();       
    }
}

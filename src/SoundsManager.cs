/*
 * Keeps one sound player across scenes. The first enabled instance becomes the static
 * _soundManager, and PlaySound swaps the clip on its single AudioSource, so a new sound cuts off
 * the one playing.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour {

public AudioClip menuSound;
public AudioClip flightSelSound;
public AudioClip playAreaSound;
public AudioClip waterCrash;
public AudioClip crash;
public AudioClip flightStart;
public AudioClip collectionStar;
public AudioClip levelComplete;
public AudioClip levelFail;
public AudioClip helpSound;
public AudioClip failVoice;
public AudioClip completeVoice;
public AudioClip voiceOnStart;

public AudioClip flightStartEngineSound;
public AudioClip flightEngineLoopSound;

public static SoundsManager _soundManager;
AudioSource audioSource;

void OnEnable()
{
		if(_soundManager == null)
				_soundManager = this;
	// Needs an AudioSource on the same object.
	audioSource = GetComponent<AudioSource>();
}

// Use this for initialization
void Start () {
Debug.Log("START AGAIN --- ");
DontDestroyOnLoad(this.gameObject);
}


public void PlaySound( AudioClip _audio)
{
	audioSource.clip = _audio;
	audioSource.Play();
}
}

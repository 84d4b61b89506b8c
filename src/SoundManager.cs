/*
 * Holds a single persistent audio player reached through the static instance. Most sounds go
 * through efxSource, and efxBackgrondSource is a second channel that can play at the same time.
 * Play methods either restart the source at once or start only when it is silent. Volume, pitch
 * and loop stay on the source between calls, so they carry over to later plays unless a method
 * resets them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance = null;

	public AudioClip click, yeahSound,title,yuppe,timeToCut,timeToCock,thingInScene,niceselection;
	public AudioClip[] niceSounds;
	public AudioClip eating,cooker;

	public AudioClip mermaid,unicorn,black,rainbow;

	public AudioClip scretch;

	public AudioSource efxSource;
	public AudioSource musicSource;

	public AudioSource efxBackgrondSource;

	public AudioClip yoursandwichready;
	public float lowPitchRange = .95f;
	public float highPitchRange = 1.05f;

	void Awake () 
	{
		// The first instance is kept and later copies are destroyed, so the instance survives
		// scene loads.
		if (instance == null) 
		{
			instance = this;
		}
		else if(instance != this)
		{
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Restarts efxSource at once, cutting off any current clip.
	/// </summary>
	public void PlaySingle(AudioClip clip){
		efxSource.loop = false;
		efxSource.volume = 1;
		efxSource.clip = clip;
		efxSource.Play ();
	}

	public void PlaySingleBackground(AudioClip clip)
	{
		efxBackgrondSource.loop = false;
		efxBackgrondSource.volume = 1;
		efxBackgrondSource.clip = clip;
		efxBackgrondSource.Play ();
	}
	public void PlaySingleAtEnd(AudioClip clip)
	{
		// Plays only when the source is silent, keeps its loop flag, and sets volume back to 1.
		if (!efxSource.isPlaying) {
			efxSource.volume = 1;
			efxSource.clip = clip;
			efxSource.Play ();
		}
	}

	/// <summary>
	/// Unlike PlaySingleAtEnd, this clears loop but keeps the current volume.
	/// </summary>
	public void PlaySingleAtEndAndStop(AudioClip clip)
	{
		if (!efxSource.isPlaying) {
			efxSource.clip = clip;
			efxSource.loop = false;
			efxSource.Play ();
		}
	}

	public void StopPlaySingle(){
		efxSource.Stop ();
	}

	public void StopEfxBGPlaySingle()
	{
		efxBackgrondSource.Stop ();
	}

	public void RandomizeSfx(AudioClip[] clips){
		// Int Random.Range excludes the maximum, so indices run 0 to Length-1; an empty array
		// throws.
		int randomIndex = Random.Range (0, clips.Length);
		float randomPitch = Random.Range (lowPitchRange, highPitchRange);
		// The pitch stays on efxSource, and the other methods never reset it.
		efxSource.pitch = randomPitch;
		efxSource.clip = clips [randomIndex];
		efxSource.Play ();
	}

	public void PlaySingleForSec(AudioClip clip,float t)
	{
		efxSource.clip = clip;
		// After t seconds the coroutine stops whatever efxSource is then playing: with t = 2, a
		// clip started later is cut off too.
		StartCoroutine (StopClip(t) );
		efxSource.Play ();
	}

	IEnumerator StopClip(float t)
	{
		yield return new WaitForSeconds (t);
		StopPlaySingle ();
	}

	public void StopPlayingMusicWithVolume()
	{
		// The zero volume persists for methods that play without setting volume back to 1.
		efxSource.volume = 0;
		efxSource.Stop ();
	}

	public void StopPlayingEfxBGMusicWithVolume()
	{
		efxBackgrondSource.volume = 0;
		efxBackgrondSource.Stop ();
	}

	public void PlayMusicInLoop(bool Loop){
		
			// Only sets the flag and does not start playback.
			efxSource.loop = Loop;		
	}

	public void PlayMusicEfxBGInLoop(bool Loop){

		efxBackgrondSource.loop = Loop;		
	}

	public void PlayMusicInDrag(AudioClip clip)
	{
		if (!efxSource.isPlaying) {
			efxSource.volume = 1;
			efxSource.clip = clip;
			efxSource.Play ();
		}
	}



}

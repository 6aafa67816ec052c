/*
 * Plays one sound effect over the music, then fades the music back in, driven by a per-frame state
 * machine. PlaySound queues a clip. Update mutes the world camera's music, plays the clip on the
 * Audio object's source, waits for it to end, then raises the music volume. ReStart must run first
 * to find the Audio object and copy the levels.
 */
using UnityEngine;

public class PlaySounds : MonoBehaviour 
{
	public static bool playingSound;
	public static AudioClip _CurrentAudio;

	public static float timerAudio=0f;
	public enum SoundState{stop,play,playing,integrating};
    public static SoundState _currentState = SoundState.stop;
	public static GameObject audioG;
	
	
	public static float MusicLevel ;
	public static float SoundLevel ;
	
	public static void ReStart()
	{
		
		audioG = GameObject.Find("Audio");
			
		MusicLevel = MenuManager.MusicLevel;
		
		SoundLevel = MenuManager.SoundLevel;
		audioG.GetComponent<AudioSource>().Stop();
	}
	
	
	public static void PlaySound(AudioClip audios)
	{
		playingSound = true;
		_CurrentAudio = audios;
		_currentState = SoundState.play;
		timerAudio = 0;
	}
	
	
	public void Update()
	{
	
		
		 if(playingSound)
	           { 
			switch(_currentState)
			{
				case SoundState.play:
				
					
				
				Prefabs.WorldCamera.GetComponent<AudioSource>().volume  = 0f;
			
				
				
				audioG.GetComponent<AudioSource>().clip=_CurrentAudio;
			
				
				// Levels are divided by 20, so a level of 20 gives volume 1.
				audioG.GetComponent<AudioSource>().volume=SoundLevel/20;
				
				
					audioG.GetComponent<AudioSource>().Play();
					
					_currentState =SoundState.playing;
					break;
				case SoundState.playing:
					 if (!audioG.GetComponent<AudioSource>().isPlaying)
	               	 {
						_currentState = SoundState.integrating;
			 		}
					break;
				case SoundState.integrating:
					
					audioG.GetComponent<AudioSource>().Stop();
					// Music rises by 0.01 per frame. With a stored MusicLevel of 10 it stops at
					// 0.5 after about 50 frames, and is then set to MusicLevel/20.
					timerAudio += 0.01f;
					
					
					 if (timerAudio <= 1.0 && timerAudio <= PlayerPrefs.GetInt("MusicLevel") / 20f)
	               	 {
						 Prefabs.WorldCamera.GetComponent<AudioSource>().volume = timerAudio;
					  } 
					 else
	            	  {
						 	
							Prefabs.WorldCamera.GetComponent<AudioSource>().volume = MusicLevel/20;
					      	playingSound = false;
						  	_currentState = SoundState.stop;
			 		   	}
					break;
				
			}
			
		}
	}
	
	

}

/*
 * Static controller for sound effects and music, driven by calling update on the instance each
 * frame. playSoundEffect queues unique names that update plays together. playMusics fades out the
 * current track, then starts the queued one and fades it in. hardSwapMusic switches at once, and
 * PlaySoundEffectThenMusic waits out an effect's length before a hard swap. While trade,
 * communications, prompt or event screens are active, update lowers the music to a quarter and
 * pauses fades.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class CRSoundManager : FNode
{
	private static bool isPlayingMusic = false;
	private static List<string> musicToPlay;
	private static bool fadeOutMusic = false;
	private static bool fadeInMusic = false;
	/// <summary>
	/// Applied once per update call, not scaled by time: going from 0.1 to 0.5 takes 200 calls when
	/// diviser is 1.
	/// </summary>
	private static float fadeSpeed = 0.002f;
	private static float currentMusicVolume = 0.1f;
	public static int diviser = 1; //how much to divide the fadeSpeed by
	private static bool halved = false;
	private static bool swapping = false;
	private static CRSoundManager instance;
	private static string currentSongString = string.Empty;
	private static List<string> soundsToPlay;
	private static AudioClip clip = null;
	private static string afterString = string.Empty;
	private static float wait = 0;
	private static bool randomize = false;
	
	public CRSoundManager ()
	{
		clip = null;
		afterString = string.Empty;
		wait = 0;
		instance = this;
		PLAYLIST l = new PLAYLIST();
		soundsToPlay = new List<string>();
		
	}
	
	public static string getCurrentMusicString()
	{
		return currentSongString;
	}
	
	/// <summary>
	/// The offset is added to the effect volume, with a floor of 0.01 so the sound stays audible.
	/// For example, 0.3 with -0.5 plays at 0.01. Nothing plays when the setting is 0.
	/// </summary>
	public static void playSoundEffectMOD(string sound, float mod)
	{
		if(SettingsManager.getSoundFXVolume() > 0)
		{
			sound = "sfx/"+sound;
			if(SettingsManager.getSoundFXVolume()+mod <= 0 && SettingsManager.getSoundFXVolume() > 0)
			{
				FSoundManager.PlaySound(sound,0.01f);
			}else
			{
				FSoundManager.PlaySound(sound,SettingsManager.getSoundFXVolume()+mod);
			}			
		}
	}
	
	/// <summary>
	/// Repeats of a name within one frame are dropped; update plays the queue and clears it.
	/// </summary>
	public static void playSoundEffect(string sound)
	{
		foreach(string s in soundsToPlay)
		{
			if(s == sound)
				return;
		}
		soundsToPlay.Add(sound);
	}
	
	public static void ActuallyplaySoundEffect(string sound)
	{
		FSoundManager.PlaySound("sfx/"+sound,SettingsManager.getSoundFXVolume());
	}
	
	public static AudioClip PlaySoundEffectReturnClip(string sound)
	{
		AudioClip c = FSoundManager.PlaySoundGetBackClip("sfx/"+sound,SettingsManager.getSoundFXVolume());
		return c;
	}
	
	public static CRSoundManager getInstance()
	{
		return instance;
	}
	
	/// <summary>
	/// The clip length becomes the countdown that update uses before swapping to the music.
	/// </summary>
	public static void PlaySoundEffectThenMusic(string sfx, string music)
	{
		randomize = false;
		ALLstopMusic();
		clip = PlaySoundEffectReturnClip(sfx);
		wait = clip.length;
		afterString = music;
	}
	
	/// <summary>
	/// Requesting the current song does nothing. A new track starts at 0.1, or at 0 when muted, and
	/// fades up toward the setting.
	/// </summary>
	public static void playMusics(string sound, bool randomizeIt = true)
	{
		if(currentSongString != sound)
		{
		fadeInMusic = false;
		fadeOutMusic = false;
		randomize = randomizeIt;
		clip = null;
		afterString = string.Empty;
		wait = 0;
		currentSongString = sound;
		if(musicToPlay == null)
		{
			musicToPlay = new List<string>();
		}
		if(isPlayingMusic)
		{
			fadeInMusic = false;
			fadeOutMusic = true;
			swapping = true;
			musicToPlay.Clear();
			musicToPlay.Add(sound);
		}else
		{
			musicToPlay.Clear();
			float vol = 0.1f;
			if(SettingsManager.getMusicVolume() <= 0)
			{
				vol = 0;
			}
			FSoundManager.PlayMusic(sound,vol);
			if(randomizeIt)
			{
				Randomize();
			}
			else
			{
				FSoundManager.getMusicAudioSource().time = 0;
			}
			currentMusicVolume = vol;
			fadeInMusic = true;
			isPlayingMusic = true;
		}
		}
	}
	
	private static void Randomize()
	{
		FSoundManager.getMusicAudioSource().time = UnityEngine.Random.Range(0,FSoundManager.getMusicAudioSource().clip.length);
		FSoundManager.getMusicAudioSource().Play ();
		randomize = false;
	}
	
	/// <summary>
	/// The pending effect-then-music state is cleared even when the song is unchanged.
	/// </summary>
	public static void hardSwapMusic(string sound, bool randomizeIt)
	{
		if(currentSongString == null || currentSongString != sound)
		{
		if(musicToPlay != null)
		{
			musicToPlay.Clear();
		}
		ALLstopMusic();
		currentSongString = sound;
		FSoundManager.PlayMusic(sound,SettingsManager.getMusicVolume());
		if(randomizeIt)
		{
			Randomize();	
		}
		else
		{
			FSoundManager.getMusicAudioSource().time = 0;	
		}
		isPlayingMusic = true;
		}
		clip = null;
		afterString = string.Empty;
		wait = 0;
	}
	
	public static void ALLstopMusic()
	{
		randomize = false;
		clip = null;
		afterString = string.Empty;
		wait = 0;
		FSoundManager.StopMusic();
		if(musicToPlay != null)
		{
			musicToPlay.Clear();
		}
		swapping = false;
		currentSongString = string.Empty;
		isPlayingMusic = false;
		fadeInMusic = false;
		fadeOutMusic = false;
		// Restores the source volume to the setting so the next track does not start faded.
		adjustCurrentMusicToSound();
	}
	
	public static bool IsPlayingMusic()
	{
		return isPlayingMusic;
	}
	
	/// <summary>
	/// Unlike ALLstopMusic, this leaves audio playing and lets update fade it out.
	/// </summary>
	public static void stopMusic()
	{
		clip = null;
		afterString = string.Empty;
		wait = 0;
		currentSongString = string.Empty;
		isPlayingMusic = false;
		fadeInMusic = false;
		fadeOutMusic = true;
		swapping = false;
		if(musicToPlay != null)
		{
			musicToPlay.Clear();
		}
	}
	
	/// <summary>
	/// The argument is ignored; this reports the shared effect source.
	/// </summary>
	public static bool IsSoundEffectPlaying(string str)
	{
		return FSoundManager.getSoundSource().isPlaying;
	}
	
	public static void adjustCurrentMusicToSound()
	{
		currentMusicVolume = SettingsManager.getMusicVolume();
		if(FSoundManager.getMusicAudioSource() != null)
		{
			FSoundManager.getMusicAudioSource().volume = currentMusicVolume;
		}
	}
	
	public void update()
	{
		// While a pending effect is still playing, the rest of update is skipped, including queued
		// effects and fades.
		if(clip != null)
		{
			if(wait > 0)
			{
				wait -= Time.deltaTime;
				return;
			}else
			{
				clip = null;
				wait = 0;
				hardSwapMusic(afterString,false);
			}
		}
		
		if(soundsToPlay != null)
		{
		for(int i = 0; i < soundsToPlay.Count; i++)
		{
			ActuallyplaySoundEffect(soundsToPlay[i]);
		}
		soundsToPlay.Clear();
		}
		
		// Single-pass loop so break can skip the ducking step when communications is open
		// off-planet.
		for(int i = 0; i < 1; i++)
		{
		if(CommunicationsScreen.active() && !CrewmenManager.onPlanet)
		{
			break;
		}
		if(PUtrade.active() || CommunicationsScreen.active() || YesNoPrompt.active() || PUevent.IsActive())
		{
			if(!halved)
			{
			// The setting is briefly set to a quarter so adjustCurrentMusicToSound applies it,
			// then restored. For example, 0.8 plays at 0.2.
			float moo = SettingsManager.getMusicVolume();
			SettingsManager.setMusicVolume (moo / 4);
			adjustCurrentMusicToSound();
			SettingsManager.setMusicVolume(moo);
			halved = true;
			}
		}
		else if(halved)
		{
			halved = false;
			currentMusicVolume = SettingsManager.getMusicVolume();
			adjustCurrentMusicToSound();
		}
		}
		
		if(!halved)
		{
		if(fadeInMusic && currentMusicVolume < SettingsManager.getMusicVolume())
		{
			isPlayingMusic = true;
			currentMusicVolume += fadeSpeed / diviser;
			if(currentMusicVolume >= SettingsManager.getMusicVolume())
			{
				currentMusicVolume = SettingsManager.getMusicVolume();
				fadeInMusic = false;
			}
			FSoundManager.getMusicAudioSource().volume = currentMusicVolume;
		}
		if(fadeOutMusic && FSoundManager.getMusicAudioSource().volume >= 0)
		{
			currentMusicVolume -= fadeSpeed / diviser;
			if(currentMusicVolume <= 0)
			{
				currentMusicVolume = 0;
				fadeOutMusic = false;
				// A swap starts the queued track at volume 0 and fades it in; otherwise music is
				// stopped, and ALLstopMusic is used only when nothing is queued.
				if(swapping)
				{
					if(musicToPlay != null && musicToPlay.Count > 0)
					{
						FSoundManager.PlayMusic(musicToPlay[0],currentMusicVolume);
						if(randomize)
						{
							Randomize();
						}
						else
						{
							FSoundManager.getMusicAudioSource().time = 0;
						}
					}
					fadeInMusic = true;
					fadeOutMusic = false;
					swapping = false;
					musicToPlay.Clear();
				}else
				{
					if(musicToPlay != null && musicToPlay.Count > 0)
					{
						stopMusic();
					}else
					{
						ALLstopMusic();
					}
					fadeOutMusic = false;
				}
			}else
			{
				FSoundManager.getMusicAudioSource().volume = currentMusicVolume;
			}
		}
		}
	}
}

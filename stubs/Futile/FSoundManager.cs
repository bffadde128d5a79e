// Replacement for the Futile 2D scene-graph library (a small working stand-in written from the game's calls):
// the sound manager. Audio is a device that is not here and the sound files are missing, so it plays
// nothing: each name gets a silent clip of length 0 (made once and kept until UnloadAllSounds), and the
// music and sound sources keep the clip, volume and position the game gives them.
using System.Collections.Generic;
using UnityEngine;

public static class FSoundManager
{
	private static readonly Dictionary<string, AudioClip> _clips = new Dictionary<string, AudioClip>();
	private static readonly AudioSource _musicSource = new AudioSource();
	private static readonly AudioSource _soundSource = new AudioSource();

	private static AudioClip GetClip(string resourceName)
	{
		AudioClip clip;
		if (!_clips.TryGetValue(resourceName, out clip))
		{
			clip = new AudioClip(resourceName, 0f);
			_clips[resourceName] = clip;
		}
		return clip;
	}

	public static void PlaySound(string resourceName, float volume)
	{
		PlaySoundGetBackClip(resourceName, volume);
	}

	public static AudioClip PlaySoundGetBackClip(string resourceName, float volume)
	{
		AudioClip clip = GetClip(resourceName);
		_soundSource.clip = clip;
		_soundSource.volume = volume;
		_soundSource.Play();
		return clip;
	}

	/// <summary>The music source loops the clip from its start.</summary>
	public static void PlayMusic(string resourceName, float volume)
	{
		_musicSource.Stop();
		_musicSource.clip = GetClip(resourceName);
		_musicSource.volume = volume;
		_musicSource.loop = true;
		_musicSource.time = 0f;
		_musicSource.Play();
	}

	public static void StopMusic()
	{
		_musicSource.Stop();
	}

	public static void UnloadAllSounds()
	{
		_clips.Clear();
	}

	public static AudioSource getMusicAudioSource()
	{
		return _musicSource;
	}

	public static AudioSource getSoundSource()
	{
		return _soundSource;
	}
}

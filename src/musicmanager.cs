/*
 * Plays background music on two AudioSources on an object that survives scene loads, crossfading
 * between them when the track changes. Tracks 1 and 3 play on audio1 and tracks 2 and 4 on audio2,
 * so calling ChangeTrack 2, 3 and 4 in order alternates the sources. ResetTrack fades both out and
 * brings track 1 back, and the static muted flag zeroes all volumes in LateUpdate.
 */
using System.Collections;

[System.Serializable]
public class musicmanager : UnityEngine.MonoBehaviour {
	private float startVolume;
	public UnityEngine.AudioSource audio1;
	public UnityEngine.AudioSource audio2;
	[System.NonSerialized]
	public static bool muted;
	public UnityEngine.AudioClip[] music = new UnityEngine.AudioClip[4];

	public virtual void Awake () {
		// Takes the first two AudioSource components on this object, so it needs at least two.
		UnityEngine.Component[] audios = GetComponents(typeof(UnityEngine.AudioSource));
		audio1 = (UnityEngine.AudioSource)audios[0];
		audio2 = (UnityEngine.AudioSource)audios[1];
		startVolume = this.audio.volume;
		audio1.clip = music[0];
		audio1.Play();
	}
	
	public virtual void Start () {
		UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
	}
	
	/// <summary>
	/// Because this runs after Update and coroutines, mute wins over any fade that changed volume
	/// this frame.
	/// </summary>
	public virtual void LateUpdate () {
		if (muted == true) {
			audio1.volume = 0;
			audio2.volume = 0;
		}
	}
	
	public virtual void SetVolume () {
		float volume = UnityEngine.PlayerPrefs.GetFloat("volume");
		// A pref of 0 gives startVolume and a pref of 1 gives 0; a pref of 2 gives startVolume
		// again, since Abs(1 - 2) is 1.
		audio1.volume = startVolume * UnityEngine.Mathf.Abs(1 - volume);
	}
	
	public virtual System.Collections.IEnumerator ChangeTrack_2 () {
		if (audio2.volume > 0) {
			audio2.volume = 0;
		}
		audio2.clip = music[1];
		audio2.Play();
		while (true) {
			// Each source moves 0.5 per second, so from 0.5 the old track reaches 0 in about one
			// second, which ends the loop.
			audio1.volume -= UnityEngine.Time.deltaTime * 0.5f;
			audio2.volume += UnityEngine.Time.deltaTime * 0.5f;
			audio1.volume = UnityEngine.Mathf.Clamp(audio1.volume, 0, 0.5f);
			audio2.volume = UnityEngine.Mathf.Clamp(audio2.volume, 0, 0.5f);
			if (audio1.volume == 0) {
				break;
			}
			yield return null;
		}
		audio1.Stop();
	}
	
	public virtual System.Collections.IEnumerator ChangeTrack_3 () {
		if (audio1.volume > 0) {
			audio1.volume = 0;
		}
		audio1.clip = music[2];
		audio1.Play();
		while (true) {
			audio2.volume -= UnityEngine.Time.deltaTime * 0.5f;
			audio1.volume += UnityEngine.Time.deltaTime * 0.5f;
			audio2.volume = UnityEngine.Mathf.Clamp(audio2.volume, 0, 0.5f);
			audio1.volume = UnityEngine.Mathf.Clamp(audio1.volume, 0, 0.85f);
			// Clamp pins audio1 at exactly 0.85, so the loop ends about 1.7 seconds after starting
			// from 0.
			if (audio1.volume == 0.85f) {
				break;
			}
			yield return null;
		}
		audio2.Stop();
	}

	public virtual System.Collections.IEnumerator ChangeTrack_4 () {
		if (audio2.volume > 0) {
			audio2.volume = 0;
		}
		audio2.clip = music[3];
		audio2.Play();
		while (true) {
			audio1.volume -= UnityEngine.Time.deltaTime * 0.5f;
			audio2.volume += UnityEngine.Time.deltaTime * 0.5f;
			audio1.volume = UnityEngine.Mathf.Clamp(audio1.volume, 0, 0.5f);
			audio2.volume = UnityEngine.Mathf.Clamp(audio2.volume, 0, 0.7f);
			if (audio1.volume == 0) {
				break;
			}
			yield return null;
		}
		audio1.Stop();
	}

	/// <summary>
	/// Fades both sources out, then restarts track 1 on audio1 and fades it up to 0.5, taking about
	/// one second per phase.
	/// </summary>
	public virtual System.Collections.IEnumerator ResetTrack () {
		while (true) {
			audio2.volume -= UnityEngine.Time.deltaTime * 0.5f;
			audio1.volume -= UnityEngine.Time.deltaTime * 0.5f;
			audio2.volume = UnityEngine.Mathf.Clamp(audio2.volume, 0, 0.5f);
			audio1.volume = UnityEngine.Mathf.Clamp(audio1.volume, 0, 0.5f);
			if (audio2.volume == 0 && audio1.volume == 0) {
				break;
			}
			yield return null;
		}
		audio1.Stop();
		audio1.clip = music[0];
		audio2.Stop();
		audio1.Play();
		while (true) {
		audio1.volume += UnityEngine.Time.deltaTime * 0.5f;
		audio1.volume = UnityEngine.Mathf.Clamp(audio1.volume, 0, 0.5f);
			if (audio1.volume == 0.5f) {
				break;
			}
			yield return null;
		}
	}
	
	public virtual void ResetTrack_1 () {
		// Jumps straight to track 1 at 0.5 only when another clip is loaded or audio1 is silent,
		// so a first track that is already playing is not restarted.
		if (audio1.clip != music[0] || audio1.volume == 0) {
			audio1.Stop();
			audio1.clip = music[0];
			audio2.Stop();
			audio1.Play();
			audio1.volume = 0.5f;
		}
	}
	
	public virtual void Mute () {
		muted = true;
	}
	
	public virtual void DeMute () {
		muted = false;
	}

}

/*
 * Keeps one music player alive across scene loads and stores the music on/off setting in
 * PlayerPrefs, with on as the default. Any later copy destroys its own GameObject in Awake. Setup
 * finds or adds an AudioSource when needed, so Play and SetVolume work even before Awake.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
	private const string SaveKey = "MUSIC_SAVE_KEY";

	private static MusicManager _instance;
	public static MusicManager Instance {
		get {
			return _instance;
		}
	}

	private AudioSource _audioSource;

	public bool IsEnabled {
		get {
			// Any stored value other than 1 counts as off.
			return PlayerPrefs.GetInt (SaveKey, 1) == 1;
		}

		set {
			// Changing the setting does not stop music that is already playing.
			PlayerPrefs.SetInt (SaveKey, value ? 1 : 0);
		}
	}

	private void Awake () {
		if (_instance != null) {
			// The duplicate's whole GameObject is destroyed, along with every other component on
			// it.
			Destroy (gameObject);
			return;
		}

		_instance = this;
		DontDestroyOnLoad (gameObject);

		Setup ();
	}

	private void Setup () {
		if (_audioSource == null) {
			_audioSource = GetComponent<AudioSource> ();
		}

		if (_audioSource == null) {
			_audioSource = gameObject.AddComponent<AudioSource> ();
		}
	}

	public void Play () {
		Play (null);
	}

	public void Play (AudioClip clip) {
		Setup ();

		// A null clip replays whatever clip is already set. With music off the clip is still set,
		// but nothing plays.
		if (clip != null) {
			_audioSource.clip = clip;
		}

		if (IsEnabled) {
			_audioSource.Play ();
		}
	}

	public void SetVolume (float volume) {
		Setup ();

		_audioSource.volume = volume;
	}
}

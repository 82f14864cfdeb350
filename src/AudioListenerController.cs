/*
 * Mutes all scene audio by zeroing the global listener volume and restores it to the volumeLevel
 * copied at Start.
 */
using UnityEngine;

public class AudioListenerController : Singleton<AudioListenerController>
{
	private float startingVolume;

	public float volumeLevel;
	public bool muteOnPC = true;

	// Use this for initialization
	void Start () {
		startingVolume = volumeLevel;
	}

	public void muteVolume(bool shouldMute) {

		if (shouldMute) {
			AudioListener.volume = 0f;
		} else {
			AudioListener.volume = startingVolume;
		}
	}
}

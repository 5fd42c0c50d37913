/*
 * Keeps one sound player across scene loads: its first AudioSource plays background music and its
 * second the click sound.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	private static SoundManager instance;
	private AudioSource audioClick;
	private AudioSource[] audios;

	void Awake()
	{
		// A copy arriving with a later scene destroys itself, so the first instance keeps playing.
		if (instance) {
			Destroy(this.gameObject);
		} else {
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
	}
	// Use this for initialization
	void Start () {
		audios = gameObject.GetComponents<AudioSource> ();
		audioClick = audios [1];
	
	}

	public void Click()
	{
		audioClick.Play ();
	}

	public void SoundBg(bool onOff)
	{
		if(onOff)
			audios [0].Play ();
		else
			audios [0].Pause ();
	}
}

using UnityEngine;

/// <summary>
/// Plays the click, lifeline and start of game clips, only while the "audio" preference is 1.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager instance;

	public AudioSource source;
	public AudioClip click;
	public AudioClip lifeLine;
	public AudioClip startGame;

	void Awake () {
		instance = this;
	}

	public void OnClick(){
		Play (click);
	}

	public void OnLifeLine(){
		Play (lifeLine);
	}

	public void onStartGame(){
		Play (startGame);
	}

	void Play(AudioClip clip){
		if (PlayerPrefs.GetInt ("audio") == 1)
			source.PlayOneShot (clip);
	}
}

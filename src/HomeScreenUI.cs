/*
 * Runs the home screen: mode menu, options and profile panels, and outbound links. A mode choice
 * stores 1, 2 or 3 under "Quiz", activates mainPanel and calls
 * QuestionAndAnswersManager.loadTheGun. OnHomeBack sets "AdOnLoad" and reloads the scene, so the
 * next Start shows one interstitial. Panels scale in and out through optPane, and waitFor1Sec
 * deactivates them afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HomeScreenUI : MonoBehaviour {

	public static HomeScreenUI instance;

	public UIPanel mainPanel;
	public UIPanel homePanel;
	public UIPanel optPanel;
	public UIPanel profilePanel;

	public bool musicOn;
	public bool soundOn;

	public UIButton music;
	public UIButton sound;
	public Sprite musicOff;
	public Sprite musicOnsprite;

	public UILabel playerName;
	public UILabel score;
	public UISprite life5050;
	public UISprite lifeAud;
	public UISprite lifePhone;
	public UISprite lifeChange;
	public UIInput playerProfileTextBox;

	public UISprite homeSprite;

	public GameObject soundManagerObj;
	public GameObject menuPanel;

	public bool restart;
	public Camera cameraMain;

	// Use this for initialization
	void Awake () {
		
	}

	// Use this for initialization
	void Start () {
		// Audio defaults to on when the key was never written.
		if (!PlayerPrefs.HasKey ("audio"))
			PlayerPrefs.SetInt ("audio", 1);
		instance = this;
		// The flag is cleared before showing, so one return home yields one ad; a missing key
		// reads as 0 and shows none. This relies on GoogleMobileAdsDemoScript.instance surviving
		// the reload.
		if (PlayerPrefs.GetInt ("AdOnLoad") == 1) {
			PlayerPrefs.SetInt ("AdOnLoad", 0);
			GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
		}
	}

	public void OnPrivacyPolicy(){
		Application.OpenURL ("http://www.mivotro.com/privacy");
	}

	public void OnAnotherGame(){
		Application.OpenURL ("market://details?id=com.kbchindi.crorepati.kbcenglish.kbc.kbc2017.kbc2018");
	}

	public void OnStart(){
		SoundManager.instance.OnLifeLine ();
		homeSprite.transform.localScale = Vector3.zero;
		menuPanel.transform.localScale = Vector3.one;
	}

	public void OnSelectIndia(){
		menuPanel.transform.localScale = Vector3.zero;
		PlayerPrefs.SetInt ("Quiz", 1);
		SoundManager.instance.onStartGame ();
		mainPanel.gameObject.SetActive (true);
		QuestionAndAnswersManager.instance.loadTheGun ();
	}

	public void OnSelectWorld(){
		menuPanel.transform.localScale = Vector3.zero;
		PlayerPrefs.SetInt ("Quiz", 2);
		SoundManager.instance.onStartGame ();
		mainPanel.gameObject.SetActive (true);
		QuestionAndAnswersManager.instance.loadTheGun ();
	}

	public void OnSelectKBCForMasters(){
		menuPanel.transform.localScale = Vector3.zero;
		PlayerPrefs.SetInt ("Quiz", 3);
		SoundManager.instance.onStartGame ();
		mainPanel.gameObject.SetActive (true);
		QuestionAndAnswersManager.instance.loadTheGun ();
	}

	public void OnOptions(){
		SoundManager.instance.OnClick ();
		optPanel.transform.localScale = Vector3.zero;
		optPanel.gameObject.SetActive (true);
		StartCoroutine (optPane (optPanel, Vector3.one));
	}

	/// <summary>
	/// timer grows by 3 × deltaTime, so the tween lasts about a third of a second, about 20 frames
	/// at 60 fps. Lerp clamps t at 1, so the last frame lands exactly on newScale.
	/// </summary>
	IEnumerator optPane(UIPanel targetPane, Vector3 newScale){
		float timer = 0f;
		while (timer < 1) {
			timer += 3 * Time.deltaTime;
			targetPane.transform.localScale = Vector3.Lerp (targetPane.transform.localScale, newScale, timer);
			yield return 0;
		} 
	}


	public void OnBackFromOpt(){
		SoundManager.instance.OnClick ();
		StartCoroutine (optPane (optPanel, Vector3.zero));
		// The one-second wait outlasts the shrink before the panel is deactivated.
		StartCoroutine (waitFor1Sec (optPanel));
	}

	/// <summary>
	/// If restart was set, the scene is reloaded after closing and the flag is cleared first.
	/// </summary>
	IEnumerator waitFor1Sec(UIPanel targetPane){
		yield return new WaitForSeconds (1f);
		targetPane.gameObject.SetActive (false);
		if(restart){
			restart = false;
			Application.LoadLevel (Application.loadedLevel);
		}
	}

	public void OnProfile(){
		SoundManager.instance.OnClick ();
		profilePanel.transform.localScale = Vector3.zero;
		profilePanel.gameObject.SetActive (true);
		if (PlayerPrefs.GetString ("profileName") == string.Empty) {
		} else {
			playerName.text = PlayerPrefs.GetString ("profileName");
		}
		// With no stored high score the label shows a placeholder and highScoreInt is reset to 0.
		if (PlayerPrefs.GetString ("highScore") == string.Empty) {
			score.text = "Not Available!";
			PlayerPrefs.SetInt ("highScoreInt", 0);
		} else {
			score.text = string.Empty;
			score.text = PlayerPrefs.GetString ("highScore");

		}
		// Lifelines not stored as 1 are dimmed to 0.3 alpha; nothing here sets alpha back up.
		if (PlayerPrefs.GetInt ("life5050") != 1) {
			life5050.alpha = 0.3f;
		}
		if (PlayerPrefs.GetInt ("lifeAud") != 1) {
			lifeAud.alpha = 0.3f;
		}
		if (PlayerPrefs.GetInt ("lifePhone") != 1) {
			lifePhone.alpha = 0.3f;
		}
		if (PlayerPrefs.GetInt ("lifeChangeQue") != 1) {
			lifeChange.alpha = 0.3f;
		}

		StartCoroutine (optPane (profilePanel, Vector3.one));
	}


	public void OnBackFromProfile(){
		SoundManager.instance.OnClick ();
		PlayerPrefs.SetString ("profileName", playerName.text);
		// The placeholder text is never saved as a score, and saving also needs the profile input
		// enabled.
		if (score.text != "Not Available!"  && playerProfileTextBox.GetComponent<UIInput>().enabled == true)
			PlayerPrefs.SetString ("highScore", score.text);
		
		// At question 15 the scene is reloaded instead of closing the panel; the interstitial call
		// runs in both cases.
		if (QuestionAndAnswersManager.queNo == 15) {
			Application.LoadLevel (Application.loadedLevel);
		} else {
			StartCoroutine (optPane (profilePanel, Vector3.zero));
			StartCoroutine (waitFor1Sec (profilePanel));
		}
		GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
	}

	public void OnQuit(){
		Application.Quit ();
	}

	public void OnHomeBack(){
		PlayerPrefs.SetInt ("AdOnLoad", 1);
		Application.LoadLevel (Application.loadedLevel);
	}

}

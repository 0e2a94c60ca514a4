// Does the Unity player's part for the home scene. It boots the ads, builds the
// scene with its inspector fields wired, and passes each typed line to a button's method.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class HomeScene {

	/// <summary>
	/// url2, url3 and url4 of GetGameStatus, as inspector values.
	/// </summary>
	public static string[] urls = new string[3];

	/// <summary>
	/// Creates the ads object once, as a boot scene would, then the home scene.
	/// </summary>
	public static void Boot () {
		new GameObject ("GoogleMobileAdsDemoScript").AddComponent<GoogleMobileAdsDemoScript> ();
		SceneManager.sceneBuilder = Build;
		Build ();
	}

	public static void Build () {
		HomeScreenUI home = Add<HomeScreenUI> ("HomeScreenUI");
		home.mainPanel = Add<UIPanel> ("mainPanel");
		home.optPanel = Add<UIPanel> ("optPanel");
		home.profilePanel = Add<UIPanel> ("profilePanel");
		home.mainPanel.gameObject.SetActive (false);
		home.optPanel.gameObject.SetActive (false);
		home.profilePanel.gameObject.SetActive (false);
		home.menuPanel = new GameObject ("menuPanel");
		home.menuPanel.transform.localScale = Vector3.zero;
		home.homeSprite = Add<UISprite> ("homeSprite");
		home.playerName = Add<UILabel> ("playerName");
		home.playerProfileTextBox = home.playerName.gameObject.AddComponent<UIInput> ();
		home.score = Add<UILabel> ("score");
		home.life5050 = Add<UISprite> ("life5050");
		home.lifeAud = Add<UISprite> ("lifeAud");
		home.lifePhone = Add<UISprite> ("lifePhone");
		home.lifeChange = Add<UISprite> ("lifeChange");

		SoundManager sound = Add<SoundManager> ("SoundManager");
		sound.source = sound.gameObject.AddComponent<AudioSource> ();
		sound.click = new AudioClip { name = "click" };
		sound.lifeLine = new AudioClip { name = "lifeLine" };
		sound.startGame = new AudioClip { name = "startGame" };

		QuestionAndAnswersManager questions = Add<QuestionAndAnswersManager> ("QuestionAndAnswersManager");
		questions.question = Add<UILabel> ("question");
		questions.options = new UILabel[] { Add<UILabel> ("optionA"), Add<UILabel> ("optionB"), Add<UILabel> ("optionC"), Add<UILabel> ("optionD") };

		GetGameStatus status = Add<GetGameStatus> ("GetGameStatus");
		status.divertCanvas = Add<DivertScreen> ("divertCanvas").gameObject;
		status.divertCanvas.SetActive (false);
		status.url2 = urls [0];
		status.url3 = urls [1];
		status.url4 = urls [2];

		ConvertHindiToUnicode hindi = Add<ConvertHindiToUnicode> ("hindiText");
		hindi._hindiTextComponent = hindi.gameObject.AddComponent<Text> ();
		hindi._originalHindiText = "खेल में आपका स्वागत है";
	}

	static T Add<T> (string name) where T : Component, new () {
		return new GameObject (name).AddComponent<T> ();
	}

	/// <summary>
	/// The scene's first component whose type has this name.
	/// </summary>
	public static Component Find (string type) {
		foreach (GameObject o in SceneManager.objects)
			foreach (Component component in o.components)
				if (component.GetType ().Name == type)
					return component;
		return null;
	}

	/// <summary>
	/// "Type.Method [argument]" taps a button; "Object=text" types into that object's label.
	/// </summary>
	static void Main (string[] args) {
		args.CopyTo (urls, 0);
		Boot ();
		string line = "";
		while (!SceneManager.quit && line != null) {
			try {
				if (line.Contains ("=")) {
					string[] typed = line.Split ('=', 2);
					SceneManager.objects.Find (o => o.name == typed [0]).GetComponent<UILabel> ().text = typed [1];
				} else if (line != "") {
					string[] call = line.Split (' ', 2);
					string[] names = call [0].Split ('.');
					Component component = Find (names [0]);
					object result = component.GetType ().GetMethod (names [1]).Invoke (component, call.Length > 1 ? new object[] { call [1] } : null);
					if (result != null)
						Console.WriteLine (result);
				}
			} catch (Exception e) {
				Console.WriteLine (e.GetBaseException ().Message);
			}
			SceneManager.Run (1.5f);
			Show ();
			line = Console.ReadLine ();
		}
	}

	/// <summary>
	/// Prints each object, with its scale, text and alpha where they are worth telling.
	/// </summary>
	static void Show () {
		Console.WriteLine ("--");
		foreach (GameObject o in SceneManager.objects) {
			string line = o.name + (o.activeSelf ? "" : " (inactive)");
			Vector3 scale = o.transform.localScale;
			if (scale.x != 1 || scale.y != 1 || scale.z != 1)
				line += " scale (" + scale.x + ", " + scale.y + ", " + scale.z + ")";
			UILabel label = o.GetComponent<UILabel> ();
			Text text = o.GetComponent<Text> ();
			UISprite sprite = o.GetComponent<UISprite> ();
			if (label != null || text != null)
				line += " \"" + (label != null ? label.text : text.text) + "\"";
			if (sprite != null && sprite.alpha < 1)
				line += " alpha " + sprite.alpha;
			Console.WriteLine (line);
		}
	}
}

// Each part of the game, run through the example's scene as the player runs it. The instances, the
// PlayerPrefs file and the scene are shared, so the tests of this class run one at a time.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests {

	/// <summary>
	/// The loopback base URL, with a port found free once per test run.
	/// </summary>
	static readonly string server;
	/// <summary>
	/// The paths the loopback server answers with 200; every other path gets 404.
	/// </summary>
	static HashSet<string> found = new HashSet<string> ();
	/// <summary>
	/// Each test object has its own capture. The stubs print ads, sounds and opened URLs to the
	/// console, so the asserts and Count read them back from here.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	static GameTests () {
		// Binding port 0 lets the OS pick a free port, which is read back and released so that
		// HttpListener can take it.
		TcpListener port = new TcpListener (IPAddress.Loopback, 0);
		port.Start ();
		server = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
		port.Stop ();
		HttpListener listener = new HttpListener ();
		listener.Prefixes.Add (server.Replace ("127.0.0.1", "+"));
		listener.Start ();
		Task.Run (() => {
			while (true) {
				HttpListenerContext context = listener.GetContext ();
				// found is read on each request, so a test can swap the set between boots. A path
				// outside it, such as "/url2" in the status test, gets 404.
				context.Response.StatusCode = found.Contains (context.Request.Url.AbsolutePath) ? 200 : 404;
				context.Response.Close ();
			}
		});
	}

	/// <summary>
	/// Empty PlayerPrefs, no scene, and the fixed status link sent to the loopback server.
	/// </summary>
	public GameTests () {
		// xUnit builds a new instance for each test, so this runs before every test. File.Delete
		// does not throw when the file is absent.
		File.Delete ("PlayerPrefs.txt");
		SceneManager.objects.Clear ();
		SceneManager.quit = false;
		QuestionAndAnswersManager.queNo = 0;
		HttpClient.DefaultProxy = new WebProxy (server);
		// By default only the status link's own path answers, and none of the url2 to url4 links
		// do.
		found = new HashSet<string> { "/kbcquizbl" };
		HomeScene.urls = new string[] { server + "url2", server + "url3", server + "url4" };
		System.Console.SetOut (output);
	}

	static HomeScreenUI Boot () {
		HomeScene.Boot ();
		// 0.1 s is 6 frames at 60 per second, which is enough for Awake and Start to have run. The
		// instance is the one set in Awake.
		SceneManager.Run (0.1f);
		return HomeScreenUI.instance;
	}

	static T Find<T> (string name) where T : Component {
		return SceneManager.objects.Find (o => o.name == name).GetComponent<T> ();
	}

	int Count (string text) {
		// Split gives one more piece than there are matches: for example, "a x b x" split on "x"
		// gives 3 pieces, so the count is 2.
		return output.ToString ().Split (text).Length - 1;
	}

	[Fact]
	public void HindiTextIsWrittenInTheLegacyFontAtAwakeAndForEachCaller () {
		// Booting without running a frame leaves Awake pending, so the text set next is the one
		// Awake converts.
		HomeScene.Boot ();
		Find<ConvertHindiToUnicode> ("hindiText")._originalHindiText = "कमल";
		SceneManager.Run (0.1f);
		Assert.Equal ("·¤×Ü", Find<Text> ("hindiText").text);
		Assert.Equal ("ç·¤ÌæÕ", ConvertHindiToUnicode.instance.convert_Unicode_to_Chanakya ("किताब"));
		Assert.Equal ("·¤×ü", ConvertHindiToUnicode.instance.convert_Unicode_to_Chanakya ("कर्म"));
		Assert.Equal ("Ù×SÌð ÎéçÙØæ", ConvertHindiToUnicode.instance.convert_Unicode_to_Chanakya ("नमस्ते दुनिया"));
		Assert.Equal ("çSÍçÌ", ConvertHindiToUnicode.instance.convert_Unicode_to_Chanakya ("स्थिति"));
		// The input holds a zero width non-joiner (U+200C) between the letters.
		Assert.Equal ("¹¸ÕÚU", ConvertHindiToUnicode.instance.convert_Unicode_to_Chanakya ("ख़\u200Cबर"));
	}

	[Fact]
	public void StatusLinkDivertsToTheFirstLinkThatAnswers () {
		// Only url3 answers, so url2 fails with a 404 and url3 is the first link that succeeds.
		found = new HashSet<string> { "/url3" };
		Boot ();
		Assert.Equal (server + "url3", PlayerPrefs.GetString ("NewURL"));
		Assert.True (Find<DivertScreen> ("divertCanvas").gameObject.activeSelf);
		Find<DivertScreen> ("divertCanvas").OnDivert ();
		Assert.Contains ("OpenURL " + server + "url3", output.ToString ());

		// PlayerPrefs is not reset here, so the second boot sees the values the first one saved.
		SceneManager.objects.Clear ();
		found = new HashSet<string> { "/kbcquizbl" };
		Boot ();
		Assert.Equal (server + "url2", PlayerPrefs.GetString ("NewURL"));
		Assert.False (Find<DivertScreen> ("divertCanvas").gameObject.activeSelf);
	}

	[Fact]
	public void AdsSwitchAccountAtLaunchAndReplaceAShownInterstitial () {
		PlayerPrefs.SetInt ("Mivaro", 0);
		Boot ();
		// Set to 0 before launch, the value reads 1 afterwards. The next launch turns it back to
		// 0, and 1 goes with the B ids while 0 goes with the A ids.
		Assert.Equal (1, PlayerPrefs.GetInt ("Mivaro"));
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Contains ("MobileAds.Initialize YOUR_ADMOB_APP_ID_B", output.ToString ());
		Assert.Contains ("BannerView shown YOUR_BANNER_AD_UNIT_ID_B", output.ToString ());
		GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
		// The stub closes a shown interstitial at once. Two shows and no "not ready" message
		// therefore mean that a fresh ad was loaded after the first one closed.
		GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
		Assert.Equal (2, Count ("InterstitialAd shown YOUR_INTERSTITIAL_AD_UNIT_ID_B"));
		Assert.Equal (0, Count ("not ready"));

		SceneManager.objects.Clear ();
		Boot ();
		Assert.Equal (0, PlayerPrefs.GetInt ("Mivaro"));
		Assert.Contains ("MobileAds.Initialize YOUR_ADMOB_APP_ID_A", output.ToString ());
		Assert.Contains ("BannerView shown YOUR_BANNER_AD_UNIT_ID_A", output.ToString ());
		GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
		Assert.Contains ("InterstitialAd shown YOUR_INTERSTITIAL_AD_UNIT_ID_A", output.ToString ());
	}

	[Fact]
	public void StartBringsUpTheMenuAndAQuizPutsUpItsFirstQuestion () {
		HomeScreenUI home = Boot ();
		Assert.Equal (1, PlayerPrefs.GetInt ("audio"));
		home.OnStart ();
		Assert.Equal (Vector3.one, home.menuPanel.transform.localScale);
		Assert.Equal (Vector3.zero, home.homeSprite.transform.localScale);
		Assert.Contains ("PlayOneShot lifeLine", output.ToString ());

		// Setting the count to 15 checks that starting a quiz resets it to 0.
		QuestionAndAnswersManager.queNo = 15;
		home.OnSelectWorld ();
		Assert.Equal (2, PlayerPrefs.GetInt ("Quiz"));
		Assert.Contains ("PlayOneShot startGame", output.ToString ());
		Assert.True (home.mainPanel.gameObject.activeSelf);
		Assert.Equal (0, QuestionAndAnswersManager.queNo);
		Assert.Equal ("Which is the largest ocean in the world?", Find<UILabel> ("question").text);
		Assert.Equal ("Arctic", Find<UILabel> ("optionD").text);
	}

	[Fact]
	public void OptionsGrowAndShrinkAway () {
		HomeScreenUI home = Boot ();
		home.OnOptions ();
		// 0.5 s is 30 frames, enough for the grow to finish.
		SceneManager.Run (0.5f);
		Assert.Equal (Vector3.one, home.optPanel.transform.localScale);
		home.OnBackFromOpt ();
		SceneManager.Run (0.5f);
		Assert.Equal (Vector3.zero, home.optPanel.transform.localScale);
		// The panel is already shrunk but still active, and only the further 0.6 s turns it off.
		Assert.True (home.optPanel.gameObject.activeSelf);
		SceneManager.Run (0.6f);
		Assert.False (home.optPanel.gameObject.activeSelf);
		Assert.Same (home, HomeScreenUI.instance);

		// With restart set, leaving the options reloads the scene, which gives a new HomeScreenUI.
		home.restart = true;
		home.OnOptions ();
		home.OnBackFromOpt ();
		SceneManager.Run (1.5f);
		Assert.NotSame (home, HomeScreenUI.instance);
	}

	[Fact]
	public void ProfileShowsWhatIsSavedAndSavesWhatIsTyped () {
		PlayerPrefs.SetInt ("highScoreInt", 5);
		HomeScreenUI home = Boot ();
		home.OnProfile ();
		Assert.Equal ("Not Available!", home.score.text);
		// With no highScore saved, the profile shows "Not Available!" and resets highScoreInt to
		// 0. Every lifeline is then dimmed to alpha 0.3.
		Assert.Equal (0, PlayerPrefs.GetInt ("highScoreInt"));
		Assert.All (new[] { home.life5050, home.lifeAud, home.lifePhone, home.lifeChange }, life => Assert.Equal (0.3f, life.alpha));
		home.OnBackFromProfile ();
		Assert.Equal ("", PlayerPrefs.GetString ("highScore"));

		PlayerPrefs.SetString ("profileName", "Asha");
		PlayerPrefs.SetString ("highScore", "10000");
		PlayerPrefs.SetInt ("life5050", 1);
		// This rebuilds the scene at once, and the run lets the new objects awake.
		Application.LoadLevel (0);
		SceneManager.Run (0.1f);
		home = HomeScreenUI.instance;
		home.OnProfile ();
		Assert.Equal ("Asha", home.playerName.text);
		Assert.Equal ("10000", home.score.text);
		Assert.Equal (1f, home.life5050.alpha);
		Assert.Equal (0.3f, home.lifeAud.alpha);
		SceneManager.Run (0.5f);
		home.playerName.text = "Ravi";
		home.score.text = "20000";
		home.playerProfileTextBox.enabled = false;
		home.OnBackFromProfile ();
		Assert.Equal ("Ravi", PlayerPrefs.GetString ("profileName"));
		// The typed name is saved, but the typed score is not, so highScore keeps 10000.
		Assert.Equal ("10000", PlayerPrefs.GetString ("highScore"));
		SceneManager.Run (1.5f);
		Assert.False (home.profilePanel.gameObject.activeSelf);
		Assert.Same (home, HomeScreenUI.instance);

		// With the count at 15, leaving the profile reloads the scene, where at 0 it did not.
		QuestionAndAnswersManager.queNo = 15;
		home.OnBackFromProfile ();
		SceneManager.Run (0.1f);
		Assert.NotSame (home, HomeScreenUI.instance);
	}

	[Fact]
	public void LinksOpenHomeShowsTheInterstitialOnceAndQuitEnds () {
		HomeScreenUI home = Boot ();
		home.OnPrivacyPolicy ();
		home.OnAnotherGame ();
		Assert.Contains ("OpenURL http://www.mivotro.com/privacy", output.ToString ());
		Assert.Contains ("OpenURL market://details?id=", output.ToString ());
		Assert.Equal (0, Count ("InterstitialAd shown"));
		home.OnHomeBack ();
		SceneManager.Run (0.1f);
		Assert.Equal (0, PlayerPrefs.GetInt ("AdOnLoad"));
		// The ads object is still in the scene, so the reload below can keep it.
		Assert.Contains (GoogleMobileAdsDemoScript.instance.gameObject, SceneManager.objects);
		Application.LoadLevel (0);
		SceneManager.Run (0.1f);
		// The interstitial appears only once the scene is reloaded after going home.
		Assert.Equal (1, Count ("InterstitialAd shown"));
		HomeScreenUI.instance.OnQuit ();
		Assert.True (SceneManager.quit);
	}

	[Fact]
	public void NoSoundWhileAudioIsOff () {
		// With audio at 0, every button still does its work but plays no clip, and the India quiz
		// still loads its question.
		PlayerPrefs.SetInt ("audio", 0);
		HomeScreenUI home = Boot ();
		home.OnStart ();
		home.OnSelectIndia ();
		home.OnOptions ();
		Assert.Equal (0, Count ("PlayOneShot"));
		Assert.Equal ("Which river is the longest in India?", Find<UILabel> ("question").text);
	}
}

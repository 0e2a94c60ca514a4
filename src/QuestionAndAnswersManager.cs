using UnityEngine;

/// <summary>
/// Puts the questions of the quiz saved under "Quiz" into the main panel's labels.
/// </summary>
public class QuestionAndAnswersManager : MonoBehaviour {

	public static QuestionAndAnswersManager instance;
	/// <summary>
	/// The game's question count. It is static, so it outlives scene reloads.
	/// </summary>
	public static int queNo;

	public UILabel question;
	public UILabel[] options;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Starts a game: Resources/Quiz1, 2 or 3 holds one question a line, the question and its
	/// four options separated by '|'.
	/// </summary>
	public void loadTheGun(){
		queNo = 0;
		TextAsset quiz = Resources.Load<TextAsset> ("Quiz" + PlayerPrefs.GetInt ("Quiz"));
		string[] parts = quiz.text.Split ('\n') [queNo].Trim ().Split ('|');
		question.text = parts [0];
		for (int i = 0; i < options.Length; i++)
			options [i].text = parts [i + 1];
	}
}

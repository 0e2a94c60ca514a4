using UnityEngine;

public class DivertScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Opens whatever link was saved under the "link" preference.
	/// </summary>
	public void OnDivert(){
		Application.OpenURL (PlayerPrefs.GetString ("link"));
	}
}

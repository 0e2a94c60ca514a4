using UnityEngine;

public class DivertScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Opens the link that GetGameStatus saved under the "NewURL" preference.
	/// </summary>
	public void OnDivert(){
		Application.OpenURL (PlayerPrefs.GetString ("NewURL"));
	}
}

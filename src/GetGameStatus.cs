/*
 * Requests a fixed address at start, and on success stores the current candidate link under
 * "NewURL" for DivertScreen. A "404 Not Found" retries url2, then url3, then url4 through the same
 * coroutine and shows divertCanvas. Other errors are only logged.
 */
using System.Collections;
using UnityEngine;

public class GetGameStatus : MonoBehaviour {

	public GameObject divertCanvas;

	public string url2; 
	public string url3;
	public string url4;
	public string tryURL;

	int urlcount;

	// Use this for initialization
	void Start () {
		
		string URL = "http://bit.ly/kbcquizbl"; // use this on release build
		urlcount = 0;
		tryURL = url2;
		WWW www = new WWW(URL);
		StartCoroutine(WaitForRequest(www));
	}
	
	IEnumerator WaitForRequest(WWW www)
	{
		yield return www;

		// check for errors
		if (www.error == null)
		{
			PlayerPrefs.SetString("NewURL", tryURL);
		} else {
			// errors might include 404. not connecting to Internet, etc.
			if (www.error == "404 Not Found") {
				// urlcount counts retries; after the third, a further 404 starts no request.
				if (urlcount == 0) {
					urlcount ++;
					tryURL = url2;
					TryAnotherLink ();
				} else if (urlcount == 1) {
					urlcount +=1;
					tryURL = url3;
					TryAnotherLink ();
				} else if (urlcount == 2) {
					urlcount +=1;
					tryURL = url4;
					TryAnotherLink ();
				}
				divertCanvas.SetActive (true);
			}
			Debug.Log("WWW Error: "+ www.error);
		}
	}

	void TryAnotherLink(){
		WWW www = new WWW(tryURL);
		StartCoroutine(WaitForRequest(www));
	}

}

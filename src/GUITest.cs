using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class GUITest : MonoBehaviour {

	public GameObject vomitScore;
	public GameObject testSprite;

	public bool capTwitterPic = false;
	
	// Update is called once per frame
	void Update () {
		if (capTwitterPic) {
			capTwitterPic = false;
			StartCoroutine (uploadTwitterPic ());
		}
	}


	public IEnumerator uploadTwitterPic(){

		yield return new WaitForSeconds (0.1f);

		string screenshotName = "HighScoreScreenShot.png";
		string path = Application.persistentDataPath + "/" + screenshotName;
		if (File.Exists (path)) {
			File.Delete (path);
		}



		while (File.Exists (path)) {
			yield return new WaitForSeconds (0.1f);
		}

		while (!vomitScore.GetComponent<Text> ().enabled) {
			yield return new WaitForSeconds (0.1f);
		}


		Application.CaptureScreenshot (path);


		while (!File.Exists (path)) {
			yield return new WaitForSeconds (0.1f);
		}

		// Load a PNG or JPG image from disk to a Texture2D, assign this texture to a material on a GameObject

		WWW www = new WWW ("file://" + path);
		Texture2D texture = new Texture2D (2, 2);
		while (!www.isDone)
			yield return new WaitForSeconds (0.1f);
		www.LoadImageIntoTexture (texture);

		testSprite.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texture, new Rect (0f, 0f, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
	}
}

/*
 * Runs the title screen: on start it loads, shows and then reloads a StartApp ad, and each GUI
 * pass draws a full-screen background with play and more-games buttons. After Escape it also draws
 * a quit dialog.
 */
using UnityEngine;

public class FirstSceneScript : MonoBehaviour
{
	public GUISkin skin;
	public Texture backgroung;
	public Texture playButton;
	public Texture moreButton;
	public Texture btnExit;
	/// <summary>
	/// Set by Escape in Update and cleared by the dialog's second button. OnGUI reads it on every
	/// pass to decide whether to draw the dialog.
	/// </summary>
	bool isExit;

	public void StartApptInitialize()
	{
		StartAppWrapper.loadAd();
	}

	public void ShowStartApp()
	{
		StartAppWrapper.showAd();
		StartAppWrapper.loadAd();
	}



	// Use this for initialization
	void Start ()
	{
		StartApptInitialize();
		ShowStartApp();
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			isExit = true;
		}
	}
	
	void OnGUI () 
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),backgroung);
		// Rectangles are screen fractions, e.g. on 1280x720 this button is 192x72 at (512,216).
		// The empty label leaves its look to the skin style.
		if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.3f,Screen.width*0.15f,Screen.height*0.1f),string.Empty,skin.customStyles[0]))
		{
			Application.LoadLevel(1);
		}
		if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.6f,Screen.width*0.15f,Screen.height*0.1f),string.Empty,skin.customStyles[1]))
		{
			print("More Games...");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.moregames");
		}

		if(isExit)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.25f,Screen.height*0.14f,Screen.width*0.5f,Screen.height*0.44f),btnExit);
			if(GUI.Button(new Rect(Screen.width*0.21f,Screen.height*0.37f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,skin.customStyles[3]))
			{
				Application.Quit();
			}
			if(GUI.Button(new Rect(Screen.width*0.6f,Screen.height*0.37f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,skin.customStyles[4]))
			{
				isExit = false;
			}
		}
	}
}

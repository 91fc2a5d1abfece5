/*
 * Runs the in-level overlays and level flow. Update toggles isPause on Escape and calls checkDeath
 * every frame, which raises Global.isSucess once no "stag" object remains. OnGUI then draws the
 * first matching screen: the pause menu, the menu shown while AttackOnPlayer.attack is set, or the
 * level-cleared screen. Each of these disables the player's FPSInputController. The static flags
 * are also read by the spawner, so the buttons reset them before loading another scene. Start
 * needs an object named "Player" carrying GunHanddle and FPSInputController.
 */
using UnityEngine;

public class MainGame : MonoBehaviour
{
	GeneratePoints generate;
	public Texture buttonPause;
	public Texture buttonCleared;
	public GUISkin skin;
	GunHanddle gunHanddler;
	public static bool checkLevel;
	public RadarSystem redar;
	
	int selectedLevel;
	public static bool sucess;
	
	public static bool isPause = false;
	
	GunHanddle gunHanddle;
	FPSInputController inputControler;
	/// <summary>
	/// Set by the next-level button so that checkDeath stops re-raising the win while the next
	/// scene loads.
	/// </summary>
	bool isLoadingNextLevel;
	// Use this for initialization
	void Start ()
	{
		gunHanddler = GameObject.Find("Player").GetComponent<GunHanddle>();
		inputControler = GameObject.Find("Player").GetComponent<FPSInputController>();
		selectedLevel = PlayerPrefs.GetInt("selectedLevel",1);
	}
	
	void OnGUI()
	{
		
		if(isPause )
		{
			// Runs on every OnGUI call while paused. Resume and Escape restore the guns, radar and
			// controls.
			gunHanddler.HideAllGuns();
			redar.enabled = false;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),buttonPause);
			
			if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.5f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,skin.customStyles[5]))
			{
				print("Resume...");			
				Unpause();
				return;
			}
			
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.5f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,skin.customStyles[1]))
			{
				print("Restart...");
				
				isPause  = false;
				Global.isSucess = false;
				redar.enabled = true;
				// Scene index 2 reloads the level. isPause is static and would survive the load,
				// so it is cleared first, or the new scene would open paused.
				Application.LoadLevel(2);
				
			}
			
			if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.5f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,skin.customStyles[2]))
			{
				print("Main Menu...");
				
				isPause  = false;
				Global.isSucess = false;
				redar.enabled = true;
				AttackOnPlayer.attack = false;
				// Scene index 0 is the title screen.
				Application.LoadLevel(0);
				
			}
			inputControler.enabled = false;
		}
		else if(AttackOnPlayer.attack == true)
		{
			// In this state the resume button only logs. Restart and main menu are the buttons
			// that clear AttackOnPlayer.attack.
			if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.5f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,skin.customStyles[5]))
			{
				print("Resume...");			
			}
			
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.5f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,skin.customStyles[1]))
			{
				print("Restart...");
				
				isPause  = false;
				Global.isSucess = false;
				redar.enabled = true;
				AttackOnPlayer.attack = false;
				Application.LoadLevel(2);
			}
			
			if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.5f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,skin.customStyles[2]))
			{
				print("Main Menu...");
				
				isPause  = false;
				Global.isSucess = false;
				redar.enabled = true;
				AttackOnPlayer.attack = false;
				Application.LoadLevel(0);
			}
			
			inputControler.enabled = false;
		}
		else if(Global.isSucess)
		{
			
			redar.enabled = false;
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),buttonCleared);
			
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.5f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,skin.customStyles[1]))
			{
				print("Restart...");
				
				isPause  = false;
				Global.isSucess = false;
				redar.enabled = true;
				AttackOnPlayer.attack = false;
				Application.LoadLevel(2);
			}
			
			if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.5f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,skin.customStyles[0]))
			{
				print("next level...");
				Load();
				isLoadingNextLevel = true;
				Global.isSucess = false;
				redar.enabled = true;
				AttackOnPlayer.attack = false;
				// For example, finishing level 3 stores selectedLevel 4, and unlockLevel becomes 4
				// if it was 3 or less. Scene index 1 then loads.
				PlayerPrefs.SetInt("selectedLevel", selectedLevel+1);
				PlayerPrefs.Save();
				// unlockLevel rises to the next level, never falls.
				if(PlayerPrefs.GetInt("unlockLevel",1) <= selectedLevel)
					PlayerPrefs.SetInt("unlockLevel", selectedLevel+1);
				PlayerPrefs.Save();
				Application.LoadLevel(1);
			}
			
			if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.5f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,skin.customStyles[2]))
			{
				print("Main Menu...");
				
				Global.isSucess = false;
				Application.LoadLevel(0);
				
			}
			
			inputControler.enabled = false;
		}
	}
	
	
	
	/// <summary>
	/// Sets the win whenever no object tagged "stag" remains, unless isLoadingNextLevel is set. Called
	/// every frame from Update.
	/// </summary>
	void checkDeath()
	{
		GameObject []tempObj = GameObject.FindGameObjectsWithTag("stag");
		
		if(tempObj.Length == 0)
		{
			{
				if(isLoadingNextLevel == false)
				{
					Global.isSucess = true;
				}else return;
				print("won");
			}		
		}
		
	}
	
	
	void Update()
	{
		// Escape toggles pause even under attack. OnGUI checks isPause first, so the pause menu
		// then replaces the attack menu.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(isPause == false)
			{
				isPause = true;
			}
			else if(isPause == true)
			{
				Unpause();
			}
		}
		
		
		// Runs after the Escape handling on every frame, paused or not.
		checkDeath();
		
		
	}
	
	/// <summary>
	/// Undoes what the pause branch of OnGUI switches off each pass: guns, radar and input.
	/// </summary>
	void Unpause()
	{
		isPause = false;
		gunHanddler.showGuns();
		redar.enabled = true;
		inputControler.enabled = true;
	}
	
	/// <summary>
	/// Starts the large-style activity indicator on handheld devices while the next scene loads.
	/// </summary>
	void  Load ()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
}

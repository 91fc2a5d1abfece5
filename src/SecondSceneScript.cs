using UnityEngine;

/// <summary>
/// Level select: levels 1 up to "unlockLevel" (at most 10); the one pressed starts the hunt.
/// </summary>
public class SecondSceneScript : MonoBehaviour
{
	public GUISkin skin;
	public Texture backgroung;
	int unlockLevel;

	void Start ()
	{
		unlockLevel = Mathf.Min(PlayerPrefs.GetInt("unlockLevel",1),10);
	}

	void OnGUI ()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),backgroung);
		for(int level = 1; level <= unlockLevel; level++)
		{
			if(GUI.Button(new Rect(Screen.width*(0.1f+0.16f*((level-1)%5)),Screen.height*(0.3f+0.3f*((level-1)/5)),Screen.width*0.12f,Screen.height*0.2f),level.ToString(),skin.customStyles[0]))
			{
				PlayerPrefs.SetInt("selectedLevel",level);
				PlayerPrefs.Save();
				Application.LoadLevel(2);
			}
		}
	}
}

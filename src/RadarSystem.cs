using UnityEngine;

/// <summary>
/// The radar: a blip for each deer in range, by its offset from the player; ahead is up.
/// </summary>
public class RadarSystem : MonoBehaviour
{
	public Texture back;
	public Texture blip;
	public Rect area = new Rect(660, 20, 120, 120);
	public float range = 60;
	Transform player;

	void Start ()
	{
		player = GameObject.Find("Player").transform;
	}

	void OnGUI ()
	{
		GUI.DrawTexture(area, back);
		foreach(GameObject deer in GameObject.FindGameObjectsWithTag("stag"))
		{
			Vector3 offset = Quaternion.Euler(0, -player.eulerAngles.y, 0) * (deer.transform.position - player.position);
			if(offset.magnitude > range) continue;
			float x = area.x + area.width / 2 * (1 + offset.x / range);
			float y = area.y + area.height / 2 * (1 - offset.z / range);
			GUI.DrawTexture(new Rect(x - 2, y - 2, 4, 4), blip);
		}
	}
}

using UnityEngine;

/// <summary>
/// A touch area (GUI pixels, y down; touches grow upward) following the touch that began in it.
/// </summary>
[System.Serializable]
public class TouchScreenVal
{
	public Rect areaOnScreen;
	public Texture2D img;
	int fingerId = -1;
	int readFrame = -1;
	bool pressed, released;
	Vector2 start, last, drag;

	void Read()
	{
		if(readFrame == Time.frameCount) return;
		readFrame = Time.frameCount;
		pressed = released = false;
		drag = Vector2.zero;
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if(fingerId < 0 && touch.phase == TouchPhase.Began && areaOnScreen.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
			{
				fingerId = touch.fingerId;
				start = last = touch.position;
				pressed = true;
			}
			else if(touch.fingerId == fingerId)
			{
				drag = touch.position - last;
				last = touch.position;
				released = touch.phase == TouchPhase.Ended;
				if(released) fingerId = -1;
			}
		}
	}

	public Vector2 OnDragDirection(bool raw)
	{
		Read();
		return raw ? drag : ToArea(drag);
	}

	public Vector2 OnTouchDirection(bool raw)
	{
		Read();
		Vector2 offset = fingerId < 0 ? Vector2.zero : last - start;
		return raw ? offset : ToArea(offset);
	}

	// Half the area's size counts as 1, and the result is at most 1 long.
	Vector2 ToArea(Vector2 pixels)
	{
		Vector2 scaled = new Vector2(pixels.x / areaOnScreen.width, pixels.y / areaOnScreen.height) * 2;
		return scaled / Mathf.Max(1, scaled.magnitude);
	}

	public bool OnTouchPress()
	{
		Read();
		return pressed;
	}

	public bool OnTouchRelease()
	{
		Read();
		return released;
	}

	public void Draw()
	{
		GUI.DrawTexture(areaOnScreen, img);
	}
}

// Stand-in for the NGUI widgets and the HUD Text add-on: nothing is drawn; each widget keeps the
// text, colour, value or target that the game's scripts set, and the host prints them.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
}

public class UISlider : MonoBehaviour
{
	public float value;
	public float alpha = 1f;
}

public class UIFollowTarget : MonoBehaviour
{
	public Transform target;
}

public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond;
}

/// <summary>
/// Floating HUD text: each added line stays until its time is up.
/// </summary>
public class HUDText : MonoBehaviour
{
	public class Entry
	{
		public string text;
		public Color color;
		public float until;
	}

	public List<Entry> entries = new List<Entry>();

	public void Add(object text, Color color, float stayDuration)
	{
		entries.Add(new Entry { text = text.ToString(), color = color, until = Time.time + stayDuration });
	}

	void Update()
	{
		entries.RemoveAll(e => Time.time >= e.until);
	}
}

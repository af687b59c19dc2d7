// Stand-in for the 2D Toolkit sprite and animation components.
// Sprites keep their color, sprite name and clip rectangle; the animator keeps a library of named
// clips, the clip it plays, whether it plays and the frame it was set to. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	private Color mColor = new Color(1f, 1f, 1f, 1f);

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	// The name given to the last SetSprite call (null until then).
	public string spriteName { get; private set; }

	public void SetSprite(string spriteName)
	{
		this.spriteName = spriteName;
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dClippedSprite : tk2dBaseSprite
{
	private Rect mClipRect = new Rect(0f, 0f, 1f, 1f);

	public Rect ClipRect
	{
		get { return mClipRect; }
		set { mClipRect = value; }
	}
}

// A library of named animation clips. A test or the host fills clipNames; a clip's id is its
// index in that list.
public class tk2dSpriteAnimation : Object
{
	public List<string> clipNames = new List<string>();
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimation Library { get; set; }

	// The clip last asked for by name (null until then).
	public string CurrentClipName { get; private set; }

	public bool Playing { get; private set; }

	public int CurrentFrame { get; private set; }

	// Plays the current clip again, or the library's first clip when none was played yet.
	public void Play()
	{
		if (CurrentClipName == null && Library != null && Library.clipNames.Count > 0)
		{
			CurrentClipName = Library.clipNames[0];
		}
		CurrentFrame = 0;
		Playing = true;
	}

	public void Play(string name)
	{
		CurrentClipName = name;
		CurrentFrame = 0;
		Playing = true;
	}

	public void Stop()
	{
		Playing = false;
	}

	public void SetFrame(int currFrame)
	{
		CurrentFrame = currFrame;
	}

	public int GetClipIdByName(string name)
	{
		if (Library == null)
		{
			return -1;
		}
		return Library.clipNames.IndexOf(name);
	}
}

namespace tk2dRuntime.TileMap
{
	// Only the namespace is needed (a src file imports it); this type makes it exist.
	public static class TileMapNamespace
	{
	}
}

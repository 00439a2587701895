using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>On the main camera: the player's zoom, put back to where it started when a spin begins.</summary>
public class ZoomLatest : MonoBehaviour
{
	private float defaultSize;
	private float defaultFieldOfView;

	void Start()
	{
		Camera cam = GetComponent<Camera>();
		defaultSize = cam.orthographicSize;
		defaultFieldOfView = cam.fieldOfView;
	}

	public void ResetZoom()
	{
		Camera cam = GetComponent<Camera>();
		cam.orthographicSize = defaultSize;
		cam.fieldOfView = defaultFieldOfView;
	}
}

/// <summary>Sprites by name. The art is not in the project: each name gets a blank placeholder sprite.</summary>
public class BingoAtlas : MonoBehaviour
{
	private Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

	public Sprite GetSpriteOfName(string spriteName)
	{
		Sprite sprite;
		if (!sprites.TryGetValue(spriteName, out sprite))
		{
			sprite = new Sprite();
			sprite.name = spriteName;
			sprites[spriteName] = sprite;
		}
		return sprite;
	}
}

/// <summary>A click handler that other screens put on chips and buttons; every game scene removes it at start.</summary>
public class ButtonScript : MonoBehaviour
{
}

public static class Utils
{
	public static double getCustomRoundedNumber(double value, int digits)
	{
		return Math.Round(value, digits);
	}
}

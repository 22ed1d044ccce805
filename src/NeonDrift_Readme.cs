/*
 * Serializable data asset holding a header with an icon and title, plus an array of sections, each
 * with heading, text, link text and url fields.
 */
using System;
using UnityEngine;

public class NeonDrift_Readme : ScriptableObject
{
	[Serializable]
	public class Header
	{
		public Texture2D icon;

		public string title;
	}
	[Serializable]
	public class Section
	{
		public string heading;

		public string text;

		public string linkText;

		public string url;
	}
	public NeonDrift_Readme.Header header;

	public NeonDrift_Readme.Section[] sections;
}

/*
 * Asset describing one tutorial: an ordered list of pages, each with raw text, a localized string,
 * a video clip and a texture. It also stores whether clicking skips the tutorial and which clear
 * type applies.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;
using UnityEngine.Video;

[CreateAssetMenu(fileName = "New Tutorial", menuName = "ChronoArk/Tutorial")]
public class Tutorial : ScriptableObject
{
	public List<Tutorial.TutorialContents> Contents;

	public bool ClickSkip;

	public TUTORIALCLEARTYPE ClearType;

	[Serializable]
	public class TutorialContents
	{
		[TextArea]
		public string Text;
		public LocalizedString Text_I2;
		public VideoClip UseVideo;
		public Texture UseSprite;
	}
}

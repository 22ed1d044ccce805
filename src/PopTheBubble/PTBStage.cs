/*
 * Serializable record for one stage entry: display name, stars needed to unlock, a gravity value
 * and the scene to load.
 */
using System;
using UnityEngine;
namespace PopTheBubble
{
	[Serializable]
	public class PTBStage
	{

		[Tooltip("The name of this stage. This is not the name of the scene that will be loaded")]
		public string stageName;
		/// <summary>
		/// Internal, so Unity doesn't serialize it and the tooltip shows nowhere; it only holds a
		/// value at runtime.
		/// </summary>
		[Tooltip("The highest score we got in this stage. You gain stars based on your highscore in each stage")]
		internal float highscore;
		[Tooltip("The number of stars needed to unlock this stage")]
		public int starsToUnlock;
		[Tooltip("The name of the scene that will be loaded when this stage is selected. This should correspond to the list of scenes in your Build Settings")]
		public float sceneGravity = -7f;
		[Tooltip("The name of the scene that will be loaded when this stage is selected. This should correspond to the list of scenes in your Build Settings")]
		public string sceneName = "Level1";
	}
}

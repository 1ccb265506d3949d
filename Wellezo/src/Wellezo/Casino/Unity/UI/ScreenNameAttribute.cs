/*
 * Names the screen a class represents; ScreenFeatureDependencies reads it to look up that screen's
 * features, and a class can carry only one.
 */
using UnityEngine;
using System;

namespace Wellezo.Casino.Unity.UI
{
	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false)]
	public class ScreenNameAttribute : Attribute
	{
		public string name;
		
		public ScreenNameAttribute(string name)
		{
			this.name = name;
		}
	}
}

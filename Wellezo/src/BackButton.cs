/*
 * Behavior component with handlers for NGUI press messages and Unity's per-frame Update.
 */
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;

public class BackButton : Behavior
{
	private void OnPress(bool isDown)
	{
	}

	private void Update()
	{
	}
}

/*
 * Sets one uniform local scale on each listed transform, once, during Awake. ApplyScales uses the
 * screen width to choose the small or the large pair of scales. ApplyScalesForAspectRatio then
 * takes the 4:3 or the widescreen member of that pair. UpdateScales writes the result to each
 * transform.
 */
using UnityEngine;


public class ScreenSizeScaler : Wellezo.Casino.Unity.Behavior
{
	public float small4x3Scale = 1.0f;
	public float large4x3Scale = 1.5f;
	
	public float smallWidescreenScale = 1.25f;
	public float largeWidescreenScale = 1.5f;
	
	/// <summary>
	/// Widths below this many pixels use the small pair; for example, a 1024-pixel-wide screen
	/// picks small and a 1280-pixel-wide screen picks large.
	/// </summary>
	public float largeScreenThreshold = 1230;
	public float widescreenThreshold = 1.34f;
	
	#region Inherited members
	
	public Transform[] objectsToScale;
	
	public void Awake()
	{
		ApplyScales();
	}
	
	#endregion
	
	#region Private methods

	private void ApplyScales()
	{
		const float screenSizeMultiplier = 1;

		float fourByThreeScale;
		float widescreenScale;
		
		if ((screenSizeMultiplier * Screen.width) < largeScreenThreshold)
		{
			fourByThreeScale = small4x3Scale;
			widescreenScale = smallWidescreenScale;
		}
		else
		{
			fourByThreeScale = large4x3Scale;
			widescreenScale = largeWidescreenScale;
		}
		
		ApplyScalesForAspectRatio(fourByThreeScale, widescreenScale);
	}

	private void ApplyScalesForAspectRatio(float fourByThreeScale, float widescreenScale)
	{
		// For example, 1024x768 gives 1.333, which is under 1.34 and so picks the 4:3 scale, while
		// 1280x720 gives 1.778 and picks the widescreen scale.
		float aspectRatio = (Screen.width * 1f) / (Screen.height * 1f);

		if (aspectRatio < widescreenThreshold)
		{
			UpdateScales(fourByThreeScale);
		}
		else
		{
			UpdateScales(widescreenScale);
		}
	}

	private void UpdateScales(float scale)
	{
		foreach (Transform obj in objectsToScale)
		{
			// All three axes get the same value, so any earlier non-uniform scale is replaced.
			obj.localScale = new Vector3(scale, scale, scale);
		}
	}

	#endregion
}

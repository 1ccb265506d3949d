/*
 * Declares fade durations, alpha bounds and a loop flag for a pulsing pay line built on
 * SlotsPayLineAnimation, and runs the base Start before anything else.
 */
using UnityEngine;
using Wellezo.Poker.Slots.Common.UI;

public class SlotsPulsatingPayLineAnimation : SlotsPayLineAnimation
{
	public float fadeOutDuration	= 0.90001f;
	public float fadeInDuration		= 0.90001f;
	public float alphaMax			= 0.9f;
	public float alphaMin			= 0.2f;
	public bool loop				= true;
	
	protected override void Start()
	{
		base.Start();
	}
	
	protected override void PlayOnce()
	{
	}
	
	protected override void PlayLoop()
	{
	}
	
	protected override void Stop()
	{
	}
}

/*
 * PlayMaker action that, on entering its state, starts a Master Audio fade of one named bus, or of
 * all buses, to a target volume over a set time. It then finishes at once.
 */
using UnityEngine;


using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

[ActionCategory(ActionCategory.Audio)]
[HutongGames.PlayMaker.Tooltip("Fade a Bus in Master Audio to a specific volume over X seconds.")]
public class MasterAudioBusFade : FsmStateAction {
	
	[RequiredField]
	[HasFloatSlider(0f, 1f)]
	[HutongGames.PlayMaker.Tooltip("Target Bus volume")]
	public FsmFloat targetVolume;
	
	
	[RequiredField]
	[HasFloatSlider(0f, 10f)]
	[HutongGames.PlayMaker.Tooltip("Amount of time to complete fade (seconds)")]
	public FsmFloat fadeTime;
	
	[HutongGames.PlayMaker.Tooltip("Check this to perform action on all Buses")]
	public FsmBool allBuses;
	
	[HutongGames.PlayMaker.Tooltip("Name of Master Audio Bus")]
	public FsmString busName;
	
	
	
	public override void OnEnter() {
		if (allBuses.Value) {
			MasterAudio.FadeAllBussesToVolume(targetVolume.Value, fadeTime.Value);
		} else {
			MasterAudio.FadeBusToVolume(busName.Value, targetVolume.Value, fadeTime.Value);
		}
		
        // The action finishes at once, so the state can move on while the fade is still running.
        Finish();
    }
	
	/// <summary>
	/// Defaults are full volume (1) over 1 second.
	/// </summary>
	public override void Reset() {
		targetVolume = 1;
		fadeTime = 1;
		allBuses = null;
		busName = null;
	}
}

/*
 * PlayMaker action that mutes one named Master Audio bus, or every bus when allBuses is checked,
 * then finishes in the same frame.
 */
using UnityEngine;


using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

[ActionCategory(ActionCategory.Audio)]
[HutongGames.PlayMaker.Tooltip("Mute all Audio in a Bus in Master Audio")]
public class MasterAudioBusMute : FsmStateAction {
	[HutongGames.PlayMaker.Tooltip("Check this to perform action on all Buses")]
	public FsmBool allBuses;
	
	[HutongGames.PlayMaker.Tooltip("Name of Master Audio Bus")]
	public FsmString busName;

	/// <summary>
	/// busName is read only when allBuses is false.
	/// </summary>
	public override void OnEnter() {
		if (allBuses.Value) {
			MasterAudio.MuteAllBusses();
		} else {
			MasterAudio.MuteBus(busName.Value);
		}
		
        Finish();
    }
	
	public override void Reset() {
		allBuses = null;
		busName = null;
	}
}

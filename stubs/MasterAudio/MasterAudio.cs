// Stand-in for the Master Audio plug-in's bus controls and its ButtonClicker component. Its buses are set up in
// scene assets, which are not written here, and no audio is played, so there is no bus to fade or mute and no sound
// to play: these calls change nothing.
public static class MasterAudio
{
	public static void FadeBusToVolume(string busName, float newVolume, float fadeTime) { }

	public static void FadeAllBussesToVolume(float newVolume, float fadeTime) { }

	public static void MuteBus(string busName) { }

	public static void MuteAllBusses() { }

	public static void PlaySound(string soundName) { }
}

// The plug-in's component that plays a sound on its button's clicks; no audio is played here.
public class ButtonClicker : UnityEngine.MonoBehaviour
{
}

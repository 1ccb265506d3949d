using UnityEngine;

namespace Wellezo.Casino.Unity.Audio
{
  /// <summary>
  ///   Set parameters for what audio groups are played and stopped while the loading screen is shown.
  /// </summary>
  public class LoadingScreenAudio : Behavior
  {

    #region These are Unity inspector editable properties.
    public string preferenceSound;
    public float sfxFadeTime;
    #endregion

    #region private member fields
    #region sound group mute states
    private bool sfxMuted;
    #endregion
    private float sfxLastPlayedBufferSecs;
    #endregion

    #region unity monobehaviour methods
    public void Awake()
    {
    }

    public void OnEnable()
    {
    }

    public void OnDisable()
    {
    }
    #endregion

    #region private methods
    private void MuteSoundGroups(bool mute)
    {
    }
    #endregion
  }
}

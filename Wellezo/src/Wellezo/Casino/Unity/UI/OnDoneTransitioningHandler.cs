/*
 * Callback signatures for screen loading and transitions: some receive the IScreen, some only the
 * screen name, and the rest take no arguments.
 */
namespace Wellezo.Casino.Unity.UI
{
    public delegate void OnScreenLoadedHandler(IScreen screen);
    public delegate void OnDoneTransitioningHandler();
    public delegate void OnFeaturesLoadedHandler(string screenName);
    public delegate void OnFeatureFailedToLoadHandler(string screenName);
    public delegate void ScreenLoadCanceledHandler(IScreen screen);
    public delegate void OnTransitionsDoneHandler();
}

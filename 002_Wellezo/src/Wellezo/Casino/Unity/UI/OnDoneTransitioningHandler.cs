namespace Wellezo.Casino.Unity.UI
{
    public delegate void OnScreenLoadedHandler();
    public delegate void OnDoneTransitioningHandler();
    public delegate void OnFeaturesLoadedHandler();
    public delegate void OnFeatureFailedToLoadHandler();
    public delegate void ScreenLoadCanceledHandler();
    public delegate void OnTransitionsDoneHandler();
}

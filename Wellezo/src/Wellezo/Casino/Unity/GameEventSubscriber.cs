using System;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.Unity
{
  public abstract class GameEventSubscriber : Behavior, ISerializationCallbackReceiver
  {
    [Serializable]
    public class FsmEventList
    {
      public List<string> eventNames;

      public FsmEventList()
      {
      }

      public void Add(string eventName)
      {
      }
    }
    
    #region properties
    public PlayMakerFSM[] fsmsToSubscribe;
    
    // Hide this because Unity's Serializer doesn't support serializing arrays of arrays, which we
    // need here since Unity's serializer also doesn't support nested collections. So we
    // implement FsmEventList's workaround class instead. BUT, this doesn't work with prefabs
    // for some reason, the serializer just falls over. So we have to do this:
    [HideInInspector]
    public List<FsmEventList> eventsPerFsm;
    #endregion
    
    #region private and protected member variables
    private bool isSubscribed;
    #endregion
    
    #region constructors
    protected GameEventSubscriber()
    {
    }
    #endregion
    
    #region unity mono behavior
    private void OnEnable()
    {
    }
    
    private void OnDisable()
    {
    }
    #endregion
     
    #region private and protected methods
    private void SubscribeAllFsms()
    {
    }
    
    private void UnsubscribeAllFsms()
    {
    }
    #endregion

    public void OnBeforeSerialize()
    {
    }

    public void OnAfterDeserialize()
    {
    }
  }
}

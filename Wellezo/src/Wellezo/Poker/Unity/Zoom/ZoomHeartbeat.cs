/*
 * After each zoom refresh that has meta data, waits heartBeatDelay (3 seconds), then sends a
 * heartbeat, starts the zoom cycle and sends an update packet, in that order. It subscribes to the
 * PokerZoomFeature's RefreshZoom event once the feature loads successfully and unsubscribes in
 * OnDestroy.
 */
using System.Collections;

using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.Zoom;
using Wellezo.Casino;

namespace Wellezo.Poker.Unity.Zoom
{
    public class ZoomHeartbeat : Behavior
    {
        private PokerZoomFeature zoomFeature;
        private float heartBeatDelay = 3f;
        
        public void Start()
        {
            CasinoApp.Instance.features.GetFeatureSafe<PokerZoomFeature>(OnZoomFeatureRetrieved);
        }

        public void OnDestroy()
        {
            if (zoomFeature != null)
            {
                zoomFeature.RefreshZoom -= OnRefreshZoom;
            }
        }

        private void OnZoomFeatureRetrieved(Feature feature, string name, bool successful)
        {
             if (successful)
             {
                 zoomFeature = (PokerZoomFeature)feature;
                 zoomFeature.RefreshZoom += OnRefreshZoom;
             }
        }

        private void OnRefreshZoom(FeatureRefreshReason reason)
        {
             if (zoomFeature.HasMeta)
             {
                 // Each qualifying refresh starts its own coroutine, so two refreshes a second
                 // apart lead to two delayed heartbeats.
                 StartCoroutine(DelayHeartbeat());
             }
        }

        IEnumerator DelayHeartbeat()
        {
            yield return new WaitForSeconds(heartBeatDelay);
            zoomFeature.SendHeartbeatRequest();
            zoomFeature.StartZoomCycle();
            zoomFeature.SendUpdatePacket();
        }
    }
}

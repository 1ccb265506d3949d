/*
 * Tests a Zoom connection. Awake starts the work, OnZoomed receives the feature framework's
 * initialisation result, and OnTestSession receives the ZoomFeature. Private handlers react to
 * connect, disconnect, written messages and exceptions. HandleIsys takes incoming IZoomPacket
 * messages by command key, and TestSend issues a request.
 */
using System;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.Zoom;
using Wellezo.Casino.Platform.Zoom.Packets;
using Wellezo.Casino.Unity.ObjectPool;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Zoom;
using UnityEngine;

namespace Wellezo.Casino.Unity.ObjectPool
{
    /**
     * Test a zoom connection from SmartFox in Unity
     */
    public class TestZoom : Behavior
    {
        /// <summary>
        /// The session and the feature are kept between callbacks so that the handlers and TestSend
        /// can reach them after OnTestSession.
        /// </summary>
        private ZoomSession mySession;
        private ZoomFeature zoomFeature;

        /// <summary>
        /// Startup
        /// </summary>
        public void Awake()
        {
        }

        private void OnDestroy()
        {
        }
        
        public void OnZoomed( Feature feature, string name, bool successful )
        {
        }
        
        public void OnTestSession( ZoomFeature feature )
        {
        }

        private void ConnectedHandler()
        {
        }
        
        private void DisconnectedHandler()
        {
        }
        
        private void WroteHandler(string message)
        {
        }
        
        private void HandleError(Exception e)
        {
        }
        
        /**
         * Get a userStatusUpdate Isys and handle it
         */
        public void HandleIsys( string commandKey, IZoomPacket packet )
        {
        }
        
        /**
         * Make some request of Zoom
         **/
        public void TestSend()
        {
        }
    }
}

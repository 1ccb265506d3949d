/*
 * Supplies Unity's real time since startup and its frame count to the DRAVALIN time manager, and
 * switches the time manager's secure time source. Secure mode fetches a timestamp and installs a
 * ManagedSecureTime built from it. Local mode, or a request that returns no response, sets no
 * secure time manager. Network mode changes nothing.
 */
using UnityEngine;
using System;
using Wellezo.Casino.Network;
using Wellezo.Dravalin;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.DRAVALIN
{
    public class UnityClock : IClock
    {
        public UnityClock()
        {
        }

        /// <summary>
        /// Real time is not affected by Time.timeScale, unlike Time.time.
        /// </summary>
        public float SecondsSinceStart { get { return Time.realtimeSinceStartup; } }

        public int FrameCountSinceStart { get { return Time.frameCount; } }

        void IClock.setClockType(ClockType clockType) {
            switch (clockType) {
                case ClockType.CLOCK_SECURE:
                    TimeSyncRequest timeSyncRequest = new TimeSyncRequest();

                    timeSyncRequest.Send((req, res) => {
                        if (res != null) {
                            try {
                                // The timestamp is the text between the first and second colons;
                                // for a reply "a:b:c" it is "b".
                                string[] responseParts = res.Text.Split(':');
                                string secureTimestampResponse = responseParts[1];

                                ManagedSecureTime managedSecureTime = new ManagedSecureTime(secureTimestampResponse);
                                Dravalin.TimeManager.getInstance().setSecureTimeManager(managedSecureTime);
                            } catch (FormatException formatException) {
                                Log.Exception(formatException);
                            }
                        } else {
                            Log.ErrorCB(LogUtil.ChannelMessage("WWW", "Unable to sync to secure time, switching to local"));
                            Dravalin.TimeManager.getInstance().setSecureTimeManager(null);
                        }
                    });
                    break;
                case ClockType.CLOCK_LOCAL:
                    Dravalin.TimeManager.getInstance().setSecureTimeManager(null);
                    break;
                case ClockType.CLOCK_NETWORK:
                    break;
            }
        }
    }
}

/*
 * Passes the app id and game SKU id to DravalinBlackBox.Configure; DRAVALIN.Setup calls Initialize
 * as its first setup step.
 */
using UnityEngine;
using Wellezo.Casino.Network;
using Wellezo.Dravalin;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.DRAVALIN
{
	public class DRAVALINAppConfig
	{
		public DRAVALINAppConfig() {}

        public static void Initialize(string appId, string gameSkuId) {
            DravalinBlackBox.Configure(appId, gameSkuId);
        }
	}
}

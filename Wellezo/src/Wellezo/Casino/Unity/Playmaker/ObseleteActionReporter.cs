/*
 * A singleton that offers ReportAction and keeps a string set, which holds each entry at most
 * once.
 */
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.Playmaker
{
	public class ObseleteActionReporter : Singleton<ObseleteActionReporter>
	{
		private HashSet<string> listOfReportedGameObjects;

		public void ReportAction(GameObject ownerObject, string obseleteActionName, string replacementActionName)
		{
		}
	}
}

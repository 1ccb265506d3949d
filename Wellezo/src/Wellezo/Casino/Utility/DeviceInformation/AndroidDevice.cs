/*
 * The Android variant of DeviceBase; its constructor takes an operating system argument and stores
 * nothing from it.
 */
using System;

namespace Wellezo.Casino.Utility.DeviceInformation
{
	public class AndroidDevice : DeviceBase
	{
		private const string AndroidRateUrl = "https://market.android.com/details?id=";
		
		public AndroidDevice(OperatingSystem operatingSystem) {}
	}
}

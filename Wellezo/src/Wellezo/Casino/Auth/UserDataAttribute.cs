/*
 * Attribute holding an appName; it fits any target, at most once per target, and is not inherited.
 */
using System;

namespace Wellezo.Casino.Auth
{
	[AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = false)]
	public class UserDataAttribute : Attribute
	{
		public readonly string appName;

		public UserDataAttribute(string appName)
		{
			this.appName = appName;
		}
	}
}

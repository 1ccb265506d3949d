/*
 * Defines a marker attribute for SmartFox packet classes; a class can carry it once, and
 * subclasses do not inherit it.
 */
using System;

namespace Wellezo.Casino.Platform.SmartFox
{
	[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
	internal class SmartFoxPacketAttribute : Attribute
	{
		public SmartFoxPacketAttribute()
		{
			
		}
	}
}

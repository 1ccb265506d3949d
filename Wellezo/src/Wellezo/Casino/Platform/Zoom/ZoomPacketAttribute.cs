/*
 * Defines a marker attribute for Zoom packet classes; a class can carry it once, and subclasses do
 * not inherit it.
 */
using System;

namespace Wellezo.Casino.Platform.Zoom
{
	[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
	internal class ZoomPacketAttribute : Attribute
	{
		public ZoomPacketAttribute()
		{
			
		}
	}
}

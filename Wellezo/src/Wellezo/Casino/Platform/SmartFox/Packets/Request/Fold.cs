/*
 * An Act request whose constructor sets the action to Act.Action.Fold.
 */
using System;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class Fold : Act
	{
		public Fold()
		{
			action = Act.Action.Fold;
		}
	}
}

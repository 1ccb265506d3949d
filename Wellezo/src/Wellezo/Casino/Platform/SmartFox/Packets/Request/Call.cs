/*
 * An Act request whose constructor sets the action to Act.Action.Call.
 */
using System;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class Call : Act
	{
		public Call()
		{
			action = Act.Action.Call;
		}
	}
}

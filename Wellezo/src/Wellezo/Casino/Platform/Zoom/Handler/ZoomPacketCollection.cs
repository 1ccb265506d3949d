using System;
using System.Collections.Generic;
using System.Reflection;
using Wellezo.Casino.Platform.Zoom.Packets.Response;

namespace Wellezo.Casino.Platform.Zoom.Handler
{
	/// <summary>
	/// The [ZoomPacket] response types of an assembly, found by the command key in their Command constant.
	/// </summary>
	internal class ZoomPacketCollection
	{
		private readonly Dictionary<string, Type> packetTypes = new Dictionary<string, Type>();

		public void RegisterPacketInAssembly(Assembly assembly)
		{
			foreach (Type type in assembly.GetTypes())
			{
				FieldInfo command = type.GetField("Command", BindingFlags.Public | BindingFlags.Static);
				if (!type.IsAbstract && type.IsDefined(typeof(ZoomPacketAttribute), false) && typeof(ZoomResponsePacket).IsAssignableFrom(type) && command != null)
				{
					this.packetTypes[(string)command.GetValue(null)] = type;
				}
			}
		}

		public ZoomResponsePacket GetPacketByCommand(string commandKey)
		{
			Type type;
			return this.packetTypes.TryGetValue(commandKey, out type) ? (ZoomResponsePacket)Activator.CreateInstance(type) : new ZoomResponsePacket();
		}
	}
}

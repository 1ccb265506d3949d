/*
 * Turns one JSON message into a packet: it walks message, body and operation, picks the packet
 * registered under 'type-command' or else a generic xt response, and fills each member marked with
 * a JSON path by converting the found value to the member's type. Convert recurses through lists
 * and constructor arguments, so nested objects are built from the inside out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using LitJson;
using Wellezo.Casino.Platform.PacketParsing;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;

namespace Wellezo.Casino.Platform.SmartFox.Handler
{
	/// <summary>
	/// Reads {"t":"xt","b":{"r":room,"o":{"commandName":command,…}}} messages. A [JsonPath] names a
	/// key of the operation object "o", or else of the message itself.
	/// </summary>
	class JsonHandler : BaseHandler
	{
		private const string CommandFormat = "{0}-{1}";
	
		public JsonHandler()
		{
			packetCollection = new SmartFoxPacketCollection();
			// Registers the packet types of the assembly that called this constructor.
			packetCollection.RegisterPacketInAssembly(Assembly.GetCallingAssembly());
		}

		public override ISmartFoxPacket Process(string rawData)
		{
			JsonData message = JsonMapper.ToObject(rawData);
			JsonData body = Lookup(message, JsonResponseBase.BODY_KEY);
			JsonData operation = body != null ? Lookup(body, JsonResponseBase.OPERATION_KEY) : null;
			JsonData command = operation != null ? Lookup(operation, JsonResponseBase.COMMAND_KEY) : null;
			JsonData type = Lookup(message, JsonResponseBase.TYPE_KEY);
			// A type 'xt' with command 'sit' gives the key 'xt-sit'; an unregistered key falls
			// back to JsonXtResponse.
			ISmartFoxPacket packet = packetCollection.GetPacketByAction(string.Format(CommandFormat, type, command)) ?? new JsonXtResponse();
			foreach (KeyValuePair<MemberInfo, object> field in packetCollection.GetPacketFields(packet.GetType()))
			{
				JsonPathAttribute path = field.Value as JsonPathAttribute;
				if (path != null)
				{
					// The operation's key wins over the message's own; a path 't' absent from the
					// operation reads the message type.
					JsonData value = (operation != null ? Lookup(operation, path.Path) : null) ?? Lookup(message, path.Path);
					if (value != null)
					{
						// A missing key leaves the member unchanged; a value Convert cannot build
						// sets it to null.
						SmartFoxParserFactory.SetMemberValue(field.Key, packet, this.Convert(value, SmartFoxParserFactory.GetMemberType(field.Key)));
					}
				}
			}
			return packet;
		}

		private static JsonData Lookup(JsonData json, string key)
		{
			// Null for any non-object, so each step of the lookup chain in Process stops at the
			// first missing level.
			return json.IsObject && json.Keys.Contains(key) ? json[key] : null;
		}

		/// <summary>
		/// Builds a value of the given type: data objects and lists as they are, a List&lt;T&gt; item by
		/// item, simple types through their parser, and other objects through the constructor whose
		/// parameters the object's keys name.
		/// </summary>
		private object Convert(JsonData value, Type type)
		{
			if (type == typeof(SmartFoxDataObject) || type == typeof(SmartFoxDataList))
			{
				return SmartFoxDataObject.ReadJson(value);
			}
			ISmartFoxParser parser;
			// Scalars go through the type's parser as text; the invariant culture keeps a decimal
			// point a '.' whatever the thread culture.
			if (!value.IsObject && !value.IsArray && SmartFoxParserFactory.TryGetParserForType(type, out parser))
			{
				return parser.Parse(System.Convert.ToString(SmartFoxDataObject.ReadJson(value), CultureInfo.InvariantCulture));
			}
			// A JSON [1,2] for a List<int> converts each item as an int and adds it.
			if (value.IsArray && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				for (int i = 0; i < value.Count; i++)
				{
					list.Add(this.Convert(value[i], type.GetGenericArguments()[0]));
				}
				return list;
			}
			if (value.IsObject)
			{
				// The first constructor, in reflection order, whose every parameter name is a key
				// wins; a parameterless constructor matches any object at once, since 0 of 0 are
				// found.
				foreach (ConstructorInfo constructor in type.GetConstructors())
				{
					ParameterInfo[] parameters = constructor.GetParameters();
					object[] arguments = new object[parameters.Length];
					int found = 0;
					for (int i = 0; i < parameters.Length; i++)
					{
						JsonData argument = Lookup(value, parameters[i].Name);
						if (argument != null)
						{
							arguments[i] = this.Convert(argument, parameters[i].ParameterType);
							found++;
						}
					}
					if (found == parameters.Length)
					{
						return constructor.Invoke(arguments);
					}
				}
			}
			// Null when nothing fits, such as an array for a type that is not a List<T>.
			return null;
		}
	}
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Wellezo.Casino.Platform.SmartFox;

namespace Wellezo.Casino.Platform.PacketParsing
{
	/// <summary>
	/// Finds the parser for a member's type: numbers, booleans, strings, enums, their nullable
	/// forms, and data objects or lists given as XML or JSON text.
	/// </summary>
	internal static class SmartFoxParserFactory
	{
		private class Parser : ISmartFoxParser
		{
			private readonly Func<string, object> convert;

			public Parser(Func<string, object> convert)
			{
				this.convert = convert;
			}

			public object Parse(string text)
			{
				return this.convert(text);
			}

			public void ParseAndFillInDestinationObject(int index, string[] data, MemberInfo member, object destination)
			{
				if (data == null || index < 0 || index >= data.Length || (data[index].Length == 0 && SmartFoxParserFactory.GetMemberType(member) != typeof(string)))
				{
					return;
				}
				SetMemberValue(member, destination, this.Parse(data[index]));
			}
		}

		private static readonly Dictionary<Type, ISmartFoxParser> parsers = new Dictionary<Type, ISmartFoxParser>();

		static SmartFoxParserFactory()
		{
			CultureInfo c = CultureInfo.InvariantCulture;
			parsers[typeof(string)] = new Parser(s => s);
			parsers[typeof(int)] = new Parser(s => (int)decimal.Parse(s, NumberStyles.Float, c));
			parsers[typeof(long)] = new Parser(s => (long)decimal.Parse(s, NumberStyles.Float, c));
			parsers[typeof(float)] = new Parser(s => float.Parse(s, NumberStyles.Float, c));
			parsers[typeof(double)] = new Parser(s => double.Parse(s, NumberStyles.Float, c));
			parsers[typeof(decimal)] = new Parser(s => decimal.Parse(s, NumberStyles.Float, c));
			parsers[typeof(bool)] = new Parser(s => SmartFoxDataObject.ToBool(s));
			parsers[typeof(SmartFoxDataObject)] = new Parser(s => s.StartsWith("{") || s.StartsWith("<") ? SmartFoxDataObject.Parse(s) as SmartFoxDataObject : null);
			parsers[typeof(SmartFoxDataList)] = new Parser(s => s.StartsWith("[") || s.StartsWith("<") ? SmartFoxDataObject.Parse(s) as SmartFoxDataList : null);
		}

		public static bool TryGetParserForType(Type type, out ISmartFoxParser parser)
		{
			lock (parsers)
			{
				if (parsers.TryGetValue(type, out parser))
				{
					return true;
				}
				Type underlying = Nullable.GetUnderlyingType(type);
				ISmartFoxParser inner;
				if (underlying != null && TryGetParserForType(underlying, out inner))
				{
					parser = new Parser(s => string.IsNullOrEmpty(s) ? null : inner.Parse(s));
				}
				else if (type.IsEnum)
				{
					parser = new Parser(s => Enum.Parse(type, s, true));
				}
				else
				{
					return false;
				}
				parsers[type] = parser;
				return true;
			}
		}

		public static void SetMemberValue(MemberInfo member, object destination, object value)
		{
			FieldInfo field = member as FieldInfo;
			if (field != null)
			{
				field.SetValue(destination, value);
				return;
			}
			PropertyInfo property = member as PropertyInfo;
			if (property != null)
			{
				property.SetValue(destination, value, null);
			}
		}

		public static Type GetMemberType(MemberInfo member)
		{
			FieldInfo field = member as FieldInfo;
			return field != null ? field.FieldType : ((PropertyInfo)member).PropertyType;
		}
	}
}

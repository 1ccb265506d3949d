// Stand-in for PlayMaker's FSM variables and events: named values the game reads and writes, held by
// FsmVariables under their names. A variable asked for by a name the FSM does not hold yet is added.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public abstract class NamedVariable
	{
		public string Name { get; set; }

		internal abstract object RawValue { get; set; }
	}

	public class FsmString : NamedVariable
	{
		public string Value { get; set; }
		internal override object RawValue { get { return Value; } set { Value = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture); } }
		public static implicit operator FsmString(string value) { return new FsmString { Value = value }; }
	}

	public class FsmInt : NamedVariable
	{
		public int Value { get; set; }
		internal override object RawValue { get { return Value; } set { Value = Convert.ToInt32(value, CultureInfo.InvariantCulture); } }
		public static implicit operator FsmInt(int value) { return new FsmInt { Value = value }; }
	}

	public class FsmBool : NamedVariable
	{
		public bool Value { get; set; }
		internal override object RawValue { get { return Value; } set { Value = Convert.ToBoolean(value, CultureInfo.InvariantCulture); } }
		public static implicit operator FsmBool(bool value) { return new FsmBool { Value = value }; }
	}

	public class FsmFloat : NamedVariable
	{
		public float Value { get; set; }
		internal override object RawValue { get { return Value; } set { Value = Convert.ToSingle(value, CultureInfo.InvariantCulture); } }
		public static implicit operator FsmFloat(float value) { return new FsmFloat { Value = value }; }
	}

	public class FsmGameObject : NamedVariable
	{
		public GameObject Value { get; set; }
		internal override object RawValue { get { return Value; } set { Value = (GameObject)value; } }
		public static implicit operator FsmGameObject(GameObject value) { return new FsmGameObject { Value = value }; }
	}

	/// <summary>An action's target object: GameObject when it is set, else the FSM's owner.</summary>
	public class FsmOwnerDefault
	{
		public FsmGameObject GameObject { get; set; }
	}

	public class FsmEvent
	{
		public FsmEvent(string name) { Name = name; }

		public string Name { get; private set; }
	}

	public class FsmVariables
	{
		private readonly Dictionary<string, NamedVariable> variables = new Dictionary<string, NamedVariable>();

		public FsmString GetFsmString(string name) { return Get<FsmString>(name); }
		public FsmInt GetFsmInt(string name) { return Get<FsmInt>(name); }
		public FsmBool GetFsmBool(string name) { return Get<FsmBool>(name); }

		public void SetVariable<T>(string name, T value)
		{
			NamedVariable variable = Find(name) ?? Add(name, typeof(T));
			if (variable != null) variable.RawValue = value;
		}

		private T Get<T>(string name) where T : NamedVariable, new()
		{
			NamedVariable variable = Find(name);
			if (!(variable is T))
			{
				variable = new T { Name = name };
				variables[name] = variable;
			}
			return (T)variable;
		}

		internal NamedVariable Find(string name)
		{
			NamedVariable variable;
			return variables.TryGetValue(name, out variable) ? variable : null;
		}

		/// <summary>Adds a variable of the kind that holds values of the given type; none for a type no FSM variable holds.</summary>
		internal NamedVariable Add(string name, Type valueType)
		{
			NamedVariable variable =
				valueType == typeof(string) ? new FsmString() :
				valueType == typeof(int) ? new FsmInt() :
				valueType == typeof(bool) ? new FsmBool() :
				valueType == typeof(float) || valueType == typeof(double) ? new FsmFloat() :
				valueType == typeof(GameObject) ? (NamedVariable)new FsmGameObject() : null;
			if (variable == null) return null;
			variable.Name = name;
			variables[name] = variable;
			return variable;
		}
	}
}

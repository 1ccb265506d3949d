using System;
using System.Collections.Generic;

/// <summary>
/// Names the shared instances by type: the app sets each one up where it makes it (the app root,
/// the router as the navigation controller, the event dispatcher, the prefab loader), and the
/// callers reach it with Get; IsSet tells whether one was set.
/// </summary>
public static class Service
{
	private static readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();

	public static void Set<T>(T instance)
	{
		instances[typeof(T)] = instance;
	}

	public static T Get<T>()
	{
		object instance;
		return instances.TryGetValue(typeof(T), out instance) ? (T)instance : default(T);
	}

	public static bool IsSet<T>()
	{
		return instances.ContainsKey(typeof(T));
	}
}

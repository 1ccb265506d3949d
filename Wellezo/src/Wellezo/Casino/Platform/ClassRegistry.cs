/*
 * Base of the registries that find their classes by an attribute: on Awake it runs Init, then
 * scans its own assembly (and any other handed to RegisterAssembly) and passes each class that
 * carries TAttr to AddClass. Create<T> makes an instance and keeps it in instanceCache under the
 * name given as the first activation argument. It is a MonoBehaviour so that registries can run
 * coroutines.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Wellezo.Casino.Platform
{
	public abstract class ClassRegistry<TBase, TAttr> : MonoBehaviour where TAttr : Attribute
	{
		protected Dictionary<string, TBase> instanceCache = new Dictionary<string, TBase>();

		private List<Assembly> registeredAssemblies = new List<Assembly>();

		protected virtual void Awake()
		{
			this.Init();
			this.RegisterAssembly(this.GetType().Assembly);
		}

		protected virtual void Init()
		{
		}

		/// <summary>
		/// Passes every class of the assembly that carries TAttr to AddClass, once per attribute;
		/// an assembly is scanned only once.
		/// </summary>
		public void RegisterAssembly(Assembly assembly)
		{
			if (this.registeredAssemblies.Contains(assembly))
			{
				return;
			}
			this.registeredAssemblies.Add(assembly);
			foreach (Type type in assembly.GetTypes())
			{
				foreach (TAttr attribute in type.GetCustomAttributes(typeof(TAttr), false))
				{
					this.AddClass(type, attribute);
				}
			}
		}

		protected virtual void AddClass(Type type, TAttr attribute)
		{
		}

		/// <summary>
		/// Creates a T and caches it under the name held by args[0].
		/// </summary>
		public T Create<T>(object[] args) where T : TBase
		{
			T instance = (T)Activator.CreateInstance(typeof(T), true);
			this.instanceCache[(string)args[0]] = instance;
			return instance;
		}

		public TBase GetCachedInstance(string name)
		{
			TBase instance;
			this.instanceCache.TryGetValue(name, out instance);
			return instance;
		}

		public virtual void ClearInstanceCache()
		{
			this.instanceCache.Clear();
		}
	}
}

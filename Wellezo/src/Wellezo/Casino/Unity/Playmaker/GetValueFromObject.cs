/*
 * An abstract base for PlayMaker actions that holds a property name and an every-frame flag. For
 * subclasses it keeps a source object, a PropertyInfo and a Type; subclasses implement
 * SetupSource, and only this class assigns the last two.
 */
using UnityEngine;
using System.Reflection;
using System;
using HutongGames.PlayMaker;
using Tooltip = HutongGames.PlayMaker.TooltipAttribute;

namespace Wellezo.Casino.Unity.Playmaker
{
	public abstract class GetValueFromObject<T> : FsmStateAction
	{
		[Tooltip("Name of the property to get")]
		public string propertyName;

		[Tooltip("Re-get the result every frame")]
		public bool everyFrame;

		protected T sourceObject
		{
			get;
			set;
		}
		
		protected PropertyInfo sourceProperty
		{
			get;
			private set;
		}
		
		protected Type sourceType
		{
			get;
			private set;
		}

		protected abstract void SetupSource();

		public override void Reset()
		{
		}

		public override void OnEnter()
		{
		}

		public override void OnUpdate()
		{
		}

		private void DoSetup()
		{
		}

		private void DoGetValue()
		{
		}
	}
}

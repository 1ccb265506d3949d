using System;
using System.Collections.Generic;
using Wellezo.Casino.Unity.UI.Popups;

namespace Wellezo.Poker.UI.Messaging
{
	/// <summary>
	/// Values a messaging popup keeps by name while it shows (e.g. the age the player picked), held by the app under
	/// the popup's data source key. Registered to a popup, it writes its values into the popup's data component and
	/// tells the popup's FSM; a changed value is announced (PropertyChanged). The player going back (Revert) puts the
	/// values the popup was registered with back; RevertBack keeps the values as they stand.
	/// </summary>
	public class MemoryDataSource : IDisposable
	{
		public const string ValueChangedEvent = "OnDataSourceChanged";

		private readonly Dictionary<string, object> values = new Dictionary<string, object>();
		private Dictionary<string, object> committed = new Dictionary<string, object>();
		private Popup.DataComponent component;
		private PlayMakerFSM fsm;
		private bool reverted;

		public event Action<string> PropertyChanged;

		public string key { get; private set; }

		public bool Registered
		{
			get { return this.component != null; }
		}

		/// <summary> Set: the values go back to those last kept; true until RevertBack keeps the values again. </summary>
		public bool Revert
		{
			get { return this.reverted; }
			set
			{
				this.reverted = value;
				if (value)
				{
					this.values.Clear();
					foreach (KeyValuePair<string, object> pair in this.committed)
					{
						this.values[pair.Key] = pair.Value;
					}
					this.WriteToComponent();
				}
			}
		}

		public MemoryDataSource(string key)
		{
			this.key = key;
		}

		public void Register(Popup.DataComponent component, PlayMakerFSM fsm)
		{
			this.component = component;
			this.fsm = fsm;
			this.committed = new Dictionary<string, object>(this.values);
			this.WriteToComponent();
		}

		public void SetValue(string name, object value)
		{
			object old;
			bool changed = !this.values.TryGetValue(name, out old) || !object.Equals(old, value);
			this.values[name] = value;
			this.WriteToComponent();
			if (changed && this.PropertyChanged != null)
			{
				this.PropertyChanged(value == null ? null : value.ToString());
			}
		}

		public void RevertBack()
		{
			this.reverted = false;
			this.committed = new Dictionary<string, object>(this.values);
			this.WriteToComponent();
		}

		private void WriteToComponent()
		{
			if (this.component == null)
			{
				return;
			}
			foreach (KeyValuePair<string, object> pair in this.values)
			{
				this.component.Data[pair.Key] = pair.Value;
			}
			if (this.fsm != null)
			{
				this.fsm.SendEvent(ValueChangedEvent);
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
		}

		/// <summary>
		/// Unregisters from its popup; disposing also forgets the values and drops the source from the app.
		/// </summary>
		public void Dispose(bool disposing)
		{
			this.component = null;
			this.fsm = null;
			this.PropertyChanged = null;
			if (disposing)
			{
				this.values.Clear();
				Wellezo.Casino.CasinoApp.Instance.RemoveDataSource(this.key);
			}
		}
	}
}

namespace Wellezo.Casino
{
	/// <summary>
	/// Base of the plain C# classes that have one instance for the whole process, created on first use.
	/// </summary>
	public class Singleton<T> where T : class, new()
	{
		private static T internalInstance;
		private static readonly object instanceLock = new object();

		public static T Instance
		{
			get
			{
				lock (instanceLock)
				{
					if (internalInstance == null)
					{
						internalInstance = new T();
					}
					return internalInstance;
				}
			}
		}
	}
}

/// <summary>
/// Another name some screens use for Service: Get reaches the same shared instances.
/// </summary>
public static class CacheService
{
	public static T Get<T>()
	{
		return Service.Get<T>();
	}
}

/// <summary>
/// Lazily creates one shared T on the first read of Instance.
/// </summary>
class Singleton<T> where T : new()
{
	private static T _inst;
	
	public static T Instance
	{
		get
		{
			if (_inst == null)
			{
				_inst = new T();
			}
			return _inst;
		}
	}
}

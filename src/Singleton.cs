/// <summary>
/// Lazily creates one shared T on the first Instance read, using double-checked locking; the setter
/// replaces it without checks, and each constructor call runs newInstance.
/// </summary>
public abstract class Singleton <T> where T : new()
{ 
	public Singleton()
	{
		newInstance();  
	}

	protected virtual void newInstance(){
	}

	private static object _lock = new object();
	private static T _instance;
	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				lock (_lock)
				{
					if (_instance == null)
					{
						_instance = new T();
						//调用构造方法
					}
				}
			}
			return _instance;
		}
		set { _instance = value; }
	}
}

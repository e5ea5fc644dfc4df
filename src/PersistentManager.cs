using UnityEngine;

/// <summary>
/// A manager that lasts the whole game: Instance is the one T, made on a new GameObject at first
/// use when the scene holds none.
/// </summary>
public class PersistentManager<T> : MonoBehaviour where T : PersistentManager<T>
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (!_instance)
			{
				_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		if (!_instance)
		{
			_instance = (T)this;
		}
	}
}

/*
 * Keeps the first component of type T to run Awake as Instance and destroys the GameObject of any
 * later one; subclasses that override Awake must call the base version.
 */
using UnityEngine;

/// <summary>
/// Unity单例
/// </summary>
public class UnitySingleton<T> : UnityEngine.MonoBehaviour where T : UnityEngine.Component
{
	[HideInInspector]
	public Transform trans;
	private static T _instance;

	public static T Instance { get { return _instance; } }

	protected virtual void Awake()
	{
		if (_instance == null)
		{
			trans = transform;
			_instance = this as T;
		}
		else
		{
			Destroy(gameObject);
		}
	}
}

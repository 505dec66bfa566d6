using UnityEngine;

/// <summary>
/// One kept component of type T: the first use of Instance makes an object named after T with
/// the component, kept across scenes.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	static T _instance;

	public static T Instance {
		get {
			if (_instance == null) {
				GameObject ob = new GameObject (typeof(T).Name);
				_instance = ob.AddComponent<T> ();
				DontDestroyOnLoad (ob);
			}
			return _instance;
		}
		// A copy placed in a scene names itself in its Awake.
		protected set {
			_instance = value;
		}
	}
}

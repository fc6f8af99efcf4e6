using UnityEngine;

/// <summary>
/// Gives T one shared instance: the one in the scene, found once, or a new object made on demand
/// where the scene holds none. Once applicationIsQuitting is set, no new one is made.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static bool applicationIsQuitting = false;

	public static T Instance {
		get {
			if (applicationIsQuitting)
				return null;

			if (instance == null) {
				instance = FindObjectOfType<T> ();

				if (instance == null) {
					GameObject singleton = new GameObject (typeof(T).Name);
					instance = singleton.AddComponent<T> ();
					DontDestroyOnLoad (singleton);
				}
			}
			return instance;
		}
	}
}

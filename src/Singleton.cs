using UnityEngine;

/// <summary>
/// The live instance of T in the scene, found once and looked up again after it is destroyed.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	static T instance;

	public static T Instance {
		get {
			if(instance == null)
				instance = (T)FindObjectOfType(typeof(T));
			return instance;
		}
	}
}

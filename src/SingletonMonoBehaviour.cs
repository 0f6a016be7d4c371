using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {
    /// <summary>
    /// The live instance in the scene, or null when there is none.
    /// </summary>
    public static U ShareInstance<U>() where U : T {
        return FindObjectOfType<U>();
    }
}

using UnityEngine;

public class csPopupComponentBase : MonoBehaviour {
    /// <summary>
    /// Creates the popup prefab at url under root, z units in front.
    /// </summary>
    public static GameObject createInstance(GameObject root, string url, float z) {
        GameObject obj = csAssistFunc.LoadResObj(root, url);
        obj.transform.localPosition = new Vector3(0f, 0f, z);
        return obj;
    }

    protected virtual void Start() {
    }

    public void OnBack() {
        Destroy(gameObject);
    }
}

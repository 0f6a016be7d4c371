/*
 * Parses text leniently to an int and loads prefabs from Resources as children of a given parent;
 * the project variant builds its path as the project prefab folder, then url, then name.
 */
using UnityEngine;

public class csAssistFunc {
    /// <summary>
    /// Text that is not a whole number gives 0.
    /// </summary>
    public static int ToInt(string str) {
        int value;
        return int.TryParse(str, out value) ? value : 0;
    }

    public static GameObject LoadResObj(GameObject parent, string path) {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load(path));
        obj.transform.parent = parent.transform;
        return obj;
    }

    public static GameObject LoadTargetProjectPrefab(GameObject parent, string url, string name) {
        return LoadResObj(parent, AppConfig.STR_PATH_PREFABS_PROJECT + "/" + url + "/" + name);
    }
}

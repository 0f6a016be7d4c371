using System.IO;
using UnityEngine;

public class ResourcesLoadFromLocal {
    /// <summary>
    /// The texture in persistentDataPath/path.zmg, or null when there is no such file.
    /// </summary>
    public static Texture loadTexFromDocZmgFile(string path) {
        string file = Application.persistentDataPath + "/" + path + "." + AppConfig.STR_FILE_TYPE_ZMG;
        if (!File.Exists(file)) {
            return null;
        }
        Texture2D tex = new Texture2D(2, 2);
        tex.LoadImage(File.ReadAllBytes(file));
        return tex;
    }
}

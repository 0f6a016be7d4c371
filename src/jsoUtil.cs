public class jsoUtil {
    public static bool jsoResultCheck(JSONObject jso) {
        return 0 == jsoIntRead(jso, "res_code");
    }

    public static int jsoIntRead(JSONObject jso, params object[] path) {
        return csAssistFunc.ToInt(jsoStringRead(jso, path));
    }

    /// <summary>
    /// Follows the path (a string is a key, an int an index). A number reads as its text; anything
    /// missing reads as string.Empty.
    /// </summary>
    public static string jsoStringRead(JSONObject jso, params object[] path) {
        foreach (object step in path) {
            if (null == jso) {
                break;
            }
            jso = (step is int) ? jso[(int)step] : jso[(string)step];
        }
        if (null == jso) {
            return string.Empty;
        }
        return jso.IsString ? jso.str : jso.IsNumber ? jso.ToString() : string.Empty;
    }
}

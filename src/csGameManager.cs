/*
 * A game manager built on SingletonMonoBehaviour. It owns the game info, finds its buy-coin and
 * network components on its own object, and records the scene state when it switches level. It
 * also serves localized strings from an XML table that is parsed once and shared by all instances.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

public class csGameManager : SingletonMonoBehaviour<csGameManager> {
    public enum SceneState { NONE, STORY, STORY_MAP }

    public SceneState eSceneState = SceneState.NONE;
    private csGameInfo _gameInfo = new csGameInfo();
    private static Dictionary<string, string> _localStrings = null;

    public csGameInfo GameInfo {
        get { return _gameInfo; }
    }
    public csBuyCoin BuyCoin {
        // Looked up on each access, so it is null unless csBuyCoin sits on the same object as this
        // manager.
        get { return GetComponent<csBuyCoin>(); }
    }
    public csNetManager NetMgr {
        get { return GetComponent<csNetManager>(); }
    }

    public void MoveScene(SceneState state, csSceneSwapData data) {
        eSceneState = state;
        // The scene that is loaded is named after the state, e.g. STORY_MAP.
        Application.LoadLevel(state.ToString());
    }

    /// <summary>
    /// Reads the key from t_local_string_(language).xml; a missing key gives string.Empty.
    /// </summary>
    public static string GetString(string key) {
        if (null == _localStrings) {
            _localStrings = new Dictionary<string, string>();
            TextAsset xml = (TextAsset)Resources.Load(AppConfig.XML_LOCAL_STRING + "_" + AppConfig.kLANGUAGE);
            foreach (XElement row in XDocument.Parse(xml.text).Root.Elements()) {
                // A later row with the same key replaces the earlier one.
                _localStrings[(string)row.Attribute("key")] = row.Value;
            }
        }
        string value;
        return _localStrings.TryGetValue(key, out value) ? value : string.Empty;
    }
}

using System.Collections;
using UnityEngine;

public class csNetManager : MonoBehaviour {
    public enum Url_Type { ShopGetCoinAndGeneralItemList, ShopBuyPackageItem }

    public delegate bool ReceiveCallback(Url_Type type, string jsonStr);

    public string ServerUrl = AppConfig.URL_CURRENT;

    /// <summary>
    /// Posts keys (a name, then its value) to ServerUrl/type, then hands the answer to onReceive, or to
    /// onError when the request fails.
    /// </summary>
    public void SendPacket(string[] keys, Url_Type type, GameObject sender, ReceiveCallback onReceive, ReceiveCallback onError = null) {
        StartCoroutine(send(keys, type, onReceive, onError));
    }

    private IEnumerator send(string[] keys, Url_Type type, ReceiveCallback onReceive, ReceiveCallback onError) {
        WWWForm form = new WWWForm();
        for (int i = 0; i + 1 < keys.Length; i += 2) {
            form.AddField(keys[i], keys[i + 1]);
        }
        WWW www = new WWW(ServerUrl + "/" + type, form);
        yield return www;

        ReceiveCallback callback = string.IsNullOrEmpty(www.error) ? onReceive : onError;
        if (null == callback) {
            Debug.Log(type + ": " + www.error);
        } else if (!callback(type, www.text)) {
            Debug.Log(type + ": 受信データを処理できません");
        }
    }
}

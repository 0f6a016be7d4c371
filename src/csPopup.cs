/*
 * Each call builds a fresh popup from the project Popup prefab under MainRoot and fills in its
 * key, title and message. It then wires either the single OK button or the NO/YES pair, and hides
 * the other set of buttons and labels. The key is stored on the popup so that the shared button
 * handler can pass it back to whichever callback fires.
 */
using UnityEngine;

/// <summary>
/// Message popup with an OK button, or with NO and YES buttons. A button runs its callback with the
/// popup's key, then closes the popup.
/// </summary>
public class csPopup : csPopupComponentBase {
    public delegate void PopupCallback(string key);

    private const string kLABEL_OK = "OK";
    [SerializeField] private UILabel _labelTitle = null;
    [SerializeField] private UILabel _labelMessage = null;
    [SerializeField] private UIButton _buttonOK = null;
    [SerializeField] private UILabel _labelOK = null;
    [SerializeField] private UIButton _buttonNo = null;
    [SerializeField] private UILabel _labelNo = null;
    [SerializeField] private UIButton _buttonYes = null;
    [SerializeField] private UILabel _labelYes = null;
    /// <summary>
    /// Set by show before any button is wired; the click handler reads it when clicked, not when
    /// added.
    /// </summary>
    private string _key = string.Empty;

    public static csPopup showPopupOK(string key, string title, string msg, PopupCallback onOK, string labelOK) {
        csPopup popup = show(key, title, msg);
        popup.setButton(popup._buttonOK, popup._labelOK, onOK, labelOK);
        popup._buttonNo.gameObject.SetActive(false);
        popup._labelNo.gameObject.SetActive(false);
        popup._buttonYes.gameObject.SetActive(false);
        popup._labelYes.gameObject.SetActive(false);
        return popup;
    }

    public static csPopup showPopupYESNO(string key, string title, string msg, PopupCallback onNo, PopupCallback onYes, string labelNo, string labelYes) {
        csPopup popup = show(key, title, msg);
        popup._buttonOK.gameObject.SetActive(false);
        popup._labelOK.gameObject.SetActive(false);
        popup.setButton(popup._buttonNo, popup._labelNo, onNo, labelNo);
        popup.setButton(popup._buttonYes, popup._labelYes, onYes, labelYes);
        return popup;
    }

    private static csPopup show(string key, string title, string msg) {
        GameObject obj = createInstance(AppConfig.MAINROOT(), AppConfig.STR_PATH_PREFABS_PROJECT + "/Popup/Popup", -500f);
        csPopup popup = obj.GetComponent<csPopup>();
        popup._key = key;
        popup._labelTitle.text = title;
        popup._labelMessage.text = msg;
        return popup;
    }

    /// <summary>
    /// An empty label shows OK.
    /// </summary>
    private void setButton(UIButton button, UILabel label, PopupCallback callback, string text) {
        // For example, showPopupOK(key, title, msg, null, null) shows a button reading OK that
        // only closes the popup.
        label.text = string.IsNullOrEmpty(text) ? kLABEL_OK : text;
        // NGUI's one-shot flag (true) removes the handler after its first run, so one click calls
        // the callback once. The popup closes through OnBack even when there is no callback.
        EventDelegate.Add(button.onClick, delegate () {
            if (null != callback) {
                callback(_key);
            }
            OnBack();
        }, true);
    }
}

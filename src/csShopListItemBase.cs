/*
 * Base for shop list rows, holding the serialized UI references that subclasses fill in Start.
 * AddOnclick appends the callback to the UIButton on the same object. It returns false, adding
 * nothing, when no button is present.
 */
using UnityEngine;

public class csShopListItemBase : MonoBehaviour {
    [SerializeField] protected UISprite _spriteSale = null;
    [SerializeField] protected UILabel _labelName = null;
    [SerializeField] protected UILabel _labelContents = null;
    [SerializeField] protected GameObject _objContents = null;
    [SerializeField] protected UILabel _labelPrice = null;
    [SerializeField] protected UITexture _textureThumbnail = null;
    [SerializeField] protected UITexture _textureThumbnailMono = null;
    [SerializeField] protected UISprite _spriteThumbnail = null;

    public UIButton Button {
        get { return gameObject.GetComponent<UIButton>(); }
    }

    public bool AddOnclick(EventDelegate.Callback callback) {
        UIButton button = Button;
        if (null != button) {
            EventDelegate.Add(button.onClick, callback, false);
            return true;
        }
        return false;
    }
}

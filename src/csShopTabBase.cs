using UnityEngine;

/// <summary>
/// One tab of the shop page. The page calls Reload when the tab opens and Remove when it leaves.
/// </summary>
public class csShopTabBase : MonoBehaviour {
    protected csGameManager GM {
        get { return AppConfig.GM(); }
    }

    protected csShop ShopPage {
        get { return transform.parent.GetComponent<csShop>(); }
    }

    protected virtual void Start() {
    }

    public virtual void Reload() {
    }

    public virtual void Remove() {
    }
}

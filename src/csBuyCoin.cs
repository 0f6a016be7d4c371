using UnityEngine;

public class csBuyCoin : MonoBehaviour {
    public delegate void CompleteBuyPop();
    public event CompleteBuyPop evCompleteBuyPop = null;

    /// <summary>
    /// Asks the store for the coin. Once it is paid the coin is held and evCompleteBuyPop fires.
    /// </summary>
    public void buyCoin(int coin, int saleId) {
        if (!Billing.Purchase(saleId.ToString(), coin)) {
            Debug.Log("購入されませんでした: " + saleId);
            return;
        }
        AppConfig.GM().GameInfo.StatusInfo.HaveCoins.Add(saleId.ToString());
        if (null != evCompleteBuyPop) {
            evCompleteBuyPop();
        }
    }
}

/*
 * List row for one purchasable item. Init stores the item info, and Start then fills in the name,
 * contents, yen price and the thumbnail loaded by sale id. It also sets the lock, the title
 * background and the thumbnail variant according to the item status. startOpenLockAnimation plays
 * the unlock animation and particles; csShopItem calls it after a purchase.
 */
using UnityEngine;
using System.Collections;

public class csShopItemListItem : csShopListItemBase {
    private csItemInfo _itemInfo = null;
    public csItemInfo ItemInfo {
        get { return _itemInfo; }
    }

    [SerializeField] private UISprite _spriteThumbnailMonotone = null;
    [SerializeField] private UISprite _spriteTitleBG = null;
    [SerializeField] private UISprite _spriteLock = null;
    [SerializeField] private UISprite _spriteLockBody = null;

    private const string kSPRITENAME_THUMBNAIL = "img_shop_set";
    private const string kSPRITENAME_TITLEBG_ENABLE = "img_shop_title";
    private const string kSPRITENAME_TITLEBG_DISABLE = "img_shop_title_gray";

    private const string kKEY_SPRITENAME_LOUPE01 = "img_shop_loupe1";
    private const string kKEY_SPRITENAME_LOUPE02 = "img_shop_loupe2";

    private const int kVALUE_LOUPE01 = 1;
    private const int kVALUE_LOUPE02 = 3;

    [SerializeField]
    private Animation _aniOpenLock;

    [SerializeField]
    private GameObject _objOpenLockParticle;

    [SerializeField]
    private ParticleSystem _particle;

    /// <summary>
    /// Returns loupe2 for a count of 3 or more and loupe1 otherwise; for example, 2 gives loupe1.
    /// </summary>
    private static string GetLoupeSpriteName(int loupeCount) {
        if (kVALUE_LOUPE02 <= loupeCount) return kKEY_SPRITENAME_LOUPE02;
        return kKEY_SPRITENAME_LOUPE01;
    }

    private void Start() {
        // Turns autoplay off so that activating the particle object does not start the particles
        // on its own. Only delayPlayParticle plays them.
        if (null != _particle)
        {
            _particle.playOnAwake = false;
        }

        if (null != _itemInfo) {
            _labelName.text = _itemInfo.Name;
            _labelContents.text = _itemInfo.Contents;

            _labelPrice.text = "¥" + _itemInfo.Coin.ToString();
            // The contents panel is always hidden on these rows.
            _objContents.SetActive(false);
            _textureThumbnail.mainTexture = 
                ResourcesLoadFromLocal.loadTexFromDocZmgFile("THUMB/img_shop_set_" + _itemInfo.SaleId);
            _textureThumbnailMono.mainTexture = _textureThumbnail.mainTexture;


            // No shows the monotone thumbnail and the gray title with the lock. Yes shows the
            // colour thumbnail with the lock. Paid shows the colour thumbnail with the lock
            // hidden. The lock body is optional and is only toggled when assigned.
            switch (_itemInfo.ItemStatus) {
                case csItemInfo.ItemStatusTypes.No:
                    _textureThumbnail.gameObject.SetActive(false);
                    _textureThumbnailMono.gameObject.SetActive(true);
                    _spriteTitleBG.spriteName = kSPRITENAME_TITLEBG_DISABLE;
                    _spriteLock.gameObject.SetActive(true);
                    if (null != _spriteLockBody) {
                        _spriteLockBody.gameObject.SetActive(true);
                    }
                    break;
                case csItemInfo.ItemStatusTypes.Yes:
                    _textureThumbnail.gameObject.SetActive(true);
                    _textureThumbnailMono.gameObject.SetActive(false);
                    _spriteTitleBG.spriteName = kSPRITENAME_TITLEBG_ENABLE;
                     _spriteLock.gameObject.SetActive(true);
                    if (null != _spriteLockBody) {
                        _spriteLockBody.gameObject.SetActive(true);
                    }
                    break;
                case csItemInfo.ItemStatusTypes.Paid:
                    _textureThumbnail.gameObject.SetActive(true);
                    _textureThumbnailMono.gameObject.SetActive(false);
                    _spriteTitleBG.spriteName = kSPRITENAME_TITLEBG_ENABLE;
                    _spriteLock.gameObject.SetActive(false);
                    if (null != _spriteLockBody)
                    {
                        _spriteLockBody.gameObject.SetActive(false);
                    }
                    break;
            }

            _spriteSale.gameObject.SetActive(_itemInfo.DiscountFlag);

            if (true == _itemInfo.DiscountFlag) {
                _labelContents.text += "\n" + csGameManager.GetString("SH000002");
            }
        }
    }

    public void Init(csItemInfo info) {
        _itemInfo = info;
    }

    /// <summary>
    /// Does nothing unless both the animation and the particle object are assigned. The particle
    /// system itself is not checked here.
    /// </summary>
    public void startOpenLockAnimation()
    {
        if (null != _aniOpenLock
             && null != _objOpenLockParticle)
        {
            _aniOpenLock.Play();
            _objOpenLockParticle.SetActive(true);
            StartCoroutine(delayPlayParticle());
        }
    }

    /// <summary>
    /// Waits one frame after the particle object is activated, then plays the particles.
    /// </summary>
    IEnumerator delayPlayParticle()
    {
        yield return null;
        _particle.Play();
    }
}

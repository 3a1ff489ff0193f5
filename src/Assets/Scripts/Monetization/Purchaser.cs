/*
 * Runs the in-app store screen and grants purchased goods. The Show methods switch coin, gem and
 * offer panels on one canvas. The oneTime flag is set by ShowChristmasOffer and cleared by
 * Dismiss, and it picks which frame ShowCanvas shows. InitializePurchasing registers products with
 * Unity IAP, whose callbacks fill the price labels and grant rewards in ProcessPurchase;
 * IsInitialized reads the static references those callbacks store. Most Buy methods instead go
 * through BuyProductID to an Android Java class, and IAPS_Buy passes a non-empty product ID to
 * BuySuccess, which grants coins or gems.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Events;
using UnityEngine.UI;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so IsInitialized sees these through every instance; both are set only in
    /// OnInitialized.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    //Android
    public static string kProductIDNoAds = "wiz_gunsroyale_noads";
    /// <summary>
    /// These IDs are registered in InitializePurchasing and matched ordinally in ProcessPurchase.
    /// They are public static and writable, while BuySuccess compares against literal copies, so
    /// changing one set means changing the other.
    /// </summary>
    public static string kProductIDCoins1 = "wiz_gunsroyale_coins1";
    public static string kProductIDCoins2 = "wiz_gunsroyale_coins2";
    public static string kProductIDCoins3 = "wiz_gunsroyale_coins3";
    public static string kProductIDGems1 = "wiz_gunsroyale_gems1";
    public static string kProductIDGems2 = "wiz_gunsroyale_gems2";
    public static string kProductIDGems3 = "wiz_gunsroyale_gems3";
    public static string kProductIDPack1 = "wiz_gunsroyale_pack1";
    public static string kProductIDPack2 = "wiz_gunsroyale_pack2";
    public static string kProductIDPack3 = "wiz_gunsroyale_pack3";
    public static string kProductIDPackChristmas = "wiz_gunsroyale_packchristmas";

    /// <summary>
    /// Price labels that get localized prices in OnInitialized or "---" in OnInitializeFailed.
    /// </summary>
    public Text coins1Text;
    public Text coins2Text;
    public Text coins3Text;
    public Text gems1Text;
    public Text gems2Text;
    public Text gems3Text;
    public Text pack1Text;
    public Text pack2Text;
    public Text pack3Text;
    public Text christmasPackText;
    public Text specialOffer1Coins;
    public Text specialOffer2Coins;

    [SerializeField]
    private GameObject canvas;
    [SerializeField]
    private GameObject coinGroup;
    [SerializeField]
    private GameObject gemGroup;
    [SerializeField]
    private GameObject coinTab;
    [SerializeField]
    private GameObject gemTab;
    [SerializeField]
    private GameObject freeGemsButton;
    [SerializeField]
    private GameObject regularFrame;
    [SerializeField]
    private GameObject oneTimeFrame;
    [SerializeField]
    private GameObject confirmFrame;
    [SerializeField]
    private GameObject offer1;
    [SerializeField]
    private GameObject offer2;
    [SerializeField]
    private GameObject offer3;
    [SerializeField]
    private GameObject santaOffer;
    [SerializeField]
    private GameObject character1;
    [SerializeField]
    private GameObject character2;
    [SerializeField]
    private GameObject character3;
    [SerializeField]
    private GameObject santaCharacter;
    [SerializeField]
    private GameObject offerDismiss;
    [SerializeField]
    private SettingsMenu settingsMenu;
    [SerializeField]
    private UpgradeBar upgradeBar;
    [SerializeField]
    private GameObject christmasOfferButton;

    /// <summary>
    /// When true, ShowCanvas shows oneTimeFrame instead of regularFrame; ShowChristmasOffer sets
    /// it, Dismiss and ProcessPurchase clear it.
    /// </summary>
    bool oneTime;

    /// <summary>
    /// Static access point; the last instance to run Awake wins.
    /// </summary>
    public static Purchaser purchaser;
    int specialOfferAvailable;
    /// <summary>
    /// Any lookup of this object by name depends on this exact string, and DontDestroyOnLoad keeps
    /// the manager alive across scene loads.
    /// </summary>
    private void Awake()
    {
        gameObject.name = "IAPSMANAGER";
        DontDestroyOnLoad(gameObject);
        purchaser = this;
    }
    public static Purchaser Instance()
    {
        return purchaser;
    }
    /// <summary>
    /// Shows the coin group and its tab, hides the gem pair, then opens the canvas.
    /// </summary>
    public void ShowCoins()
    {
        coinGroup.SetActive(true);
        gemGroup.SetActive(false);
        coinTab.SetActive(true);
        gemTab.SetActive(false);
        ShowCanvas();
    }
    public void ShowGems()
    {
        Debug.LogError("----ShowGems----");
        coinGroup.SetActive(false);
        gemGroup.SetActive(true);
        coinTab.SetActive(false);
        gemTab.SetActive(true);
        ShowCanvas();
        // The free-gems button needs both the timer and the ad controller to agree a rewarded ad
        // can be shown; either one false hides it.
        if (WizTimer.Instance().RewardedAdsAvailable() && AdController.Instance().IsRewardedVideoAvailable())
        {
            freeGemsButton.SetActive(true);
        }
        else
        {
            freeGemsButton.SetActive(false);
        }
    }
    /// <summary>
    /// Plays the menu sound with true before showing; Dismiss later plays it with false.
    /// </summary>
    public void ShowCanvas()
    {
        SoundManager.PlayMenuSoundStatic(true);
        // The frame is chosen from oneTime as it stands now, so callers must set the flag before
        // calling, as ShowChristmasOffer does.
        if (oneTime)
        {
            regularFrame.SetActive(false);
            oneTimeFrame.SetActive(true);
        }
        else
        {
            regularFrame.SetActive(true);
            oneTimeFrame.SetActive(false);
        }
        canvas.SetActive(true);
    }
    /// <summary>
    /// Shows offers in stages, tracked in PlayerPrefs key "iapOffer". Stage 0 needs more than 2
    /// matches run, stage 1 more than 50 and stage 2 more than 120. A stored value of 3 or more
    /// never matches, so no further offers appear.
    /// </summary>
    public void ShowOneTime()
    {
        int offerNumber = PlayerPrefs.GetInt("iapOffer", 0);
        // && binds tighter than ||, so each stage is paired with its own threshold. Example:
        // offerNumber 1 with matchesRun 51 passes, and offerNumber 1 with matchesRun 40 does not.
        if (offerNumber == 2 && GameController.matchesRun > 120 || offerNumber == 1 && GameController.matchesRun > 50 || offerNumber == 0 && GameController.matchesRun > 2)
        {
            // The counter moves up before the offer is shown, so each stage fires once even if the
            // offer is never bought.
            PlayerPrefs.SetInt("iapOffer", offerNumber + 1);
            ShowSpecialOffer();
            WizTimer.Instance().SetNewSOTime(2880);
        }
    }
    public void ShowSpecialOffer()
    {
        Debug.LogError("----ShowSpecialOffer----");
    }
    /// <summary>
    /// Hides the three numbered offers and characters and shows only the Santa ones. santaCharacter
    /// is turned off and then on again.
    /// </summary>
    public void ShowChristmasOffer()
    {
        Debug.LogError("----ShowChristmasOffer----");
        santaCharacter.SetActive(false);
        offer3.SetActive(false);
        character3.SetActive(false);
        offer2.SetActive(false);
        character2.SetActive(false);
        offer1.SetActive(false);
        character1.SetActive(false);

        santaOffer.SetActive(true);
        santaCharacter.SetActive(true);

        // Must be set before ShowCanvas so the one-time frame is used; offerDismiss is hidden for
        // this offer.
        oneTime = true;
        offerDismiss.SetActive(false);
        ShowCanvas();
    }
    /// <summary>
    /// Closes the store and resets oneTime. It saves game state and refreshes the upgrade bar, and
    /// it hides the three numbered characters but not santaCharacter.
    /// </summary>
    public void Dismiss()
    {
        Debug.LogError("----Dismiss----");
        canvas.SetActive(false);
        oneTime = false;
        SoundManager.PlayMenuSoundStatic(false);
        GameController.Save();
        upgradeBar.UpdateUI();

        character1.SetActive(false);
        character2.SetActive(false);
        character3.SetActive(false);
    }
    void Start()
    {
        Debug.LogError("----Purchaser_Start----");
    }

    /// <summary>
    /// Calling this again after a successful start returns early. Otherwise it registers all eleven
    /// IDs, with coins and gems as consumables and packs and no-ads as non-consumables, and starts
    /// Unity IAP's asynchronous setup.
    /// </summary>
    public void InitializePurchasing()
    {
        Debug.LogError("----Purchaser_InitializePurchasing----");
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(kProductIDCoins1, ProductType.Consumable);
        builder.AddProduct(kProductIDCoins2, ProductType.Consumable);
        builder.AddProduct(kProductIDCoins3, ProductType.Consumable);
        builder.AddProduct(kProductIDGems1, ProductType.Consumable);
        builder.AddProduct(kProductIDGems2, ProductType.Consumable);
        builder.AddProduct(kProductIDGems3, ProductType.Consumable);
        builder.AddProduct(kProductIDPack1, ProductType.NonConsumable);
        builder.AddProduct(kProductIDPack2, ProductType.NonConsumable);
        builder.AddProduct(kProductIDPack3, ProductType.NonConsumable);
        builder.AddProduct(kProductIDPackChristmas, ProductType.NonConsumable);
        builder.AddProduct(kProductIDNoAds, ProductType.NonConsumable);

        // Setup completes later through OnInitialized or OnInitializeFailed on this object;
        // nothing here waits for it.
        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// True only after OnInitialized has stored both references.
    /// </summary>
    public bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyCoins1()
    {
        BuyProductID(kProductIDCoins1);
    }
    public void BuyCoins2()
    {
        BuyProductID(kProductIDCoins2);
    }
    public void BuyCoins3()
    {
        BuyProductID(kProductIDCoins3);
    }

    public void BuyGems1()
    {
        BuyProductID(kProductIDGems1);
    }
    public void BuyGems2()
    {
        BuyProductID(kProductIDGems2);
    }
    public void BuyGems3()
    {
        BuyProductID(kProductIDGems3);
    }
    public void BuyPack1()
    {
        Debug.LogError("----BuyPack1----");
        BuyProductID(kProductIDPack1);
    }
    public void BuyPack2()
    {
        Debug.LogError("----BuyPack2----");
        BuyProductID(kProductIDPack2);
    }
    public void BuyPack3()
    {
        Debug.LogError("----BuyPack3----");
        BuyProductID(kProductIDPack3);
    }
    public void BuyChristmasPack()
    {
        Debug.LogError("----BuyChristmasPack----");
        BuyProductID(kProductIDPackChristmas);
    }
    public void BuyNoAds()
    {
        Debug.LogError("----BuyNoAds----");
    }
    public void BuySubscription()
    {
    }

    /// <summary>
    /// Skips the Unity IAP controller entirely and calls a static DoPay method on an Android Java
    /// class with the product ID. This call is only meaningful on an Android player, and nothing
    /// here grants goods; grants come through IAPS_Buy/BuySuccess or ProcessPurchase.
    /// </summary>
    void BuyProductID(string productId)
    {
        Debug.LogError("商品的ID标识：" + productId);
        Debug.LogError("开始支付了走这里");
       
        //调用安卓的支付插件
        AndroidJavaClass object1 = new AndroidJavaClass("com.elnolio.lysq.game.mi.PayManager");
        object1.CallStatic("DoPay", productId);
    }

    /// <summary>
    /// Requires initialization and does work only on iPhone or macOS players. Restored products
    /// arrive again through ProcessPurchase, not through the callback passed here.
    /// </summary>
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result.ToString() + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Unity IAP calls this once setup succeeds; after these two assignments IsInitialized
        // returns true.
        Debug.Log("OnInitialized: PASS");
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
        // Fills ten labels from store metadata; the no-ads product has no label here.
        coins1Text.text = controller.products.WithID(kProductIDCoins1).metadata.localizedPriceString;
        coins2Text.text = controller.products.WithID(kProductIDCoins2).metadata.localizedPriceString;
        coins3Text.text = controller.products.WithID(kProductIDCoins3).metadata.localizedPriceString;
        gems1Text.text = controller.products.WithID(kProductIDGems1).metadata.localizedPriceString;
        gems2Text.text = controller.products.WithID(kProductIDGems2).metadata.localizedPriceString;
        gems3Text.text = controller.products.WithID(kProductIDGems3).metadata.localizedPriceString;
        pack1Text.text = controller.products.WithID(kProductIDPack1).metadata.localizedPriceString;
        pack2Text.text = controller.products.WithID(kProductIDPack2).metadata.localizedPriceString;
        pack3Text.text = controller.products.WithID(kProductIDPack3).metadata.localizedPriceString;
        christmasPackText.text = controller.products.WithID(kProductIDPackChristmas).metadata.localizedPriceString;
    }


    /// <summary>
    /// Unity IAP calls this when setup fails; the references stay null, so IsInitialized stays
    /// false and RestorePurchases keeps refusing.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        // The chained assignment gives all ten price labels the same placeholder.
        coins1Text.text = coins2Text.text = coins3Text.text = gems1Text.text = gems2Text.text = gems3Text.text = pack1Text.text = pack2Text.text = pack3Text.text = christmasPackText.text = "---";
    }

    /// <summary>
    /// Unity IAP calls this for each purchased or restored product. Branches match the ID ordinally
    /// and grant currency, ads removal or clothing. The shared tail then saves, plays a sound,
    /// closes the store and refreshes currency. That tail also runs for an ID that matches no
    /// branch.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Coin branches also call CheckCoins on the menu character; gem-only branches do not.
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDCoins1, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            GameController.GetCoins(300);
            MenuCharacter.Instance().CheckCoins();
            ConfirmationWindow.Instance().Open(Localizer.String("gr_77", false, "300"));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDCoins2, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            GameController.GetCoins(1200);
            MenuCharacter.Instance().CheckCoins();
            ConfirmationWindow.Instance().Open(Localizer.String("gr_77", false, "1200"));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDCoins3, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            GameController.GetCoins(4000);
            MenuCharacter.Instance().CheckCoins();
            ConfirmationWindow.Instance().Open(Localizer.String("gr_77", false, "4000"));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDGems1, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            GameController.GetGems(30);
            ConfirmationWindow.Instance().Open(Localizer.String("gr_190", false, "30"));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDGems2, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            GameController.GetGems(150);
            ConfirmationWindow.Instance().Open(Localizer.String("gr_190", false, "150"));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDGems3, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            GameController.GetGems(400);
            ConfirmationWindow.Instance().Open(Localizer.String("gr_190", false, "400"));
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDPack1, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            GameController.GetGems(30);
            // noAds is read before NoAdsPurchased runs, so a player who already had no-ads (noAds
            // == 1) gets 700 coins and anyone else gets 300.
            if (AdController.noAds == 1) GameController.GetCoins(700);
            else GameController.GetCoins(300);
            MenuCharacter.Instance().CheckCoins();
            AdController.Instance().NoAdsPurchased();
            ConfirmationWindow.Instance().Open(Localizer.String("gr_191", false, "10", "300"));
            // Passing 0 resets the special-offer timer after a pack purchase; ShowOneTime passes
            // 2880 instead.
            WizTimer.Instance().SetNewSOTime(0);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDPack2, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            GameController.GetGems(150);
            if (AdController.noAds == 1) GameController.GetCoins(700);
            else GameController.GetCoins(300);
            MenuCharacter.Instance().CheckCoins();
            AdController.Instance().NoAdsPurchased();
            ConfirmationWindow.Instance().Open(Localizer.String("gr_191", false, "60", "300"));
            WizTimer.Instance().SetNewSOTime(0);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDPack3, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            GameController.GetGems(200);
            GameController.GetCoins(600);
            MenuCharacter.Instance().CheckCoins();
            AdController.Instance().NoAdsPurchased();
            ConfirmationWindow.Instance().Open(Localizer.String("gr_191", false, "200", "600"));
            WizTimer.Instance().SetNewSOTime(0);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDPackChristmas, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // Unlocks five clothing items by setting their PlayerPrefs keys to 1 before granting
            // 10 gems.
            PlayerPrefs.SetInt("clothing_shoes_37", 1);
            PlayerPrefs.SetInt("clothing_shirt_40", 1);
            PlayerPrefs.SetInt("clothing_pants_32", 1);
            PlayerPrefs.SetInt("clothing_hat_30", 1);
            PlayerPrefs.SetInt("clothing_glasses_37", 1);
            GameController.GetGems(10);
            MenuCharacter.Instance().CheckCoins();
            AdController.Instance().NoAdsPurchased();
            ConfirmationWindow.Instance().Open(Localizer.String("gr_190", false, "10"));

            // Records the pack as bought and hides its offer button at once.
            PlayerPrefs.SetInt("BoughtChristmasPack", 1);
            christmasOfferButton.SetActive(false);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDNoAds, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            AdController.Instance().NoAdsPurchased();
            settingsMenu.CheckNoAds();
            ConfirmationWindow.Instance().Open(Localizer.String("gr_192", false));
        }

        // Dismiss below saves as well, so state is written twice on this path.
        GameController.Save();
        SoundManager.PlaySound2D(GameSound.Menu_Coin_ChaChing);

        // Cleared here and again inside Dismiss, which also closes the canvas.
        oneTime = false;
        Dismiss();
        CurrencyUI.Instance().UpdateUI();

        // Complete tells Unity IAP the transaction is finished, so it is not delivered to
        // ProcessPurchase again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Only logs; the store screen stays open and nothing is granted.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    /// <summary>
    /// Takes a product ID and treats an empty string as a failed purchase. A null ID throws on
    /// Equals before that check can run.
    /// </summary>
    public void IAPS_Buy(string productId){
        Debug.LogError("=============IAPS_Buy==============="+ productId);
        if(productId.Equals("")){
            Debug.LogError("=============BuyFail===============");
            //购买失败
            return;
        } 

        // Any non-empty ID goes on, including ones BuySuccess does not handle, which then do
        // nothing.
        BuySuccess (productId);
    }

    /// <summary>
    /// Grants goods for the six coin and gem IDs, given as literals. Each branch saves and
    /// refreshes the currency UI itself. Pack, Christmas and no-ads IDs match no branch and grant
    /// nothing.
    /// </summary>
    public void BuySuccess(string productId){
        Debug.LogError("=============BuySuccess===============");
        // The checks are separate ifs rather than else-ifs; since the IDs differ, at most one
        // branch runs.
        if (productId.Equals("wiz_gunsroyale_coins1"))
        {
            Debug.LogError("----BuyCoins1----");
            GameController.GetCoins(500);
            GameController.Save();

            CurrencyUI.Instance().UpdateUI();
            MenuCharacter.Instance().CheckCoins();
            ConfirmationWindow.Instance().Open(Localizer.String("gr_77", false, "500"));
        }

        // Grants 1200 coins, saves, refreshes the UI and shows the confirmation.
        if (productId.Equals("wiz_gunsroyale_coins2"))
        {
              Debug.LogError("----BuyCoins2----");
            GameController.GetCoins(1200);
            GameController.Save();

            CurrencyUI.Instance().UpdateUI();
            MenuCharacter.Instance().CheckCoins();
            ConfirmationWindow.Instance().Open(Localizer.String("gr_77", false, "1200"));
        }

        if (productId.Equals("wiz_gunsroyale_coins3"))
        {
            Debug.LogError("----BuyCoins3----");
            GameController.GetCoins(4000);
            GameController.Save();

            CurrencyUI.Instance().UpdateUI();
            MenuCharacter.Instance().CheckCoins();
            ConfirmationWindow.Instance().Open(Localizer.String("gr_77", false, "4000"));
        }

        // Gem branches skip CheckCoins, matching ProcessPurchase.
        if (productId.Equals("wiz_gunsroyale_gems1"))
        {
              Debug.LogError("----BuyGems1----");
            GameController.GetGems(30);
            GameController.Save();

            CurrencyUI.Instance().UpdateUI();
            ConfirmationWindow.Instance().Open(Localizer.String("gr_190", false, "30"));
        }

        if (productId.Equals("wiz_gunsroyale_gems2"))
        {
             Debug.LogError("----BuyGems2----");
            GameController.GetGems(150);
            GameController.Save();

            CurrencyUI.Instance().UpdateUI();
            GameController.GetGems(15);
            ConfirmationWindow.Instance().Open(Localizer.String("gr_190", false, "150"));
        }

        if (productId.Equals("wiz_gunsroyale_gems3"))
        {
            Debug.LogError("----BuyGems3----");
            GameController.GetGems(400);
            GameController.Save();

            CurrencyUI.Instance().UpdateUI();
            ConfirmationWindow.Instance().Open(Localizer.String("gr_190", false, "400"));
        }
    }
}

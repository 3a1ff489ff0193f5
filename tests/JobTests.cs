/*
 * Plays through the game's jobs one per test, each from the fresh boot GameTest makes: it runs
 * commands, advances time with waits or Engine.Run, then checks object states, PlayerPrefs,
 * statics and printed lines. Several tests reboot with Start to show that what was saved in
 * PlayerPrefs comes back.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// One test a job the game offers, run the way the start runs it.
public class JobTests : GameTest
{
    [Fact]
    public void StartLoadsProgressOpensStartMenuAndPictures()
    {
        // Progress is saved, then numCoins is zeroed and the game rebooted, so the 120 coins can
        // only come from PlayerPrefs.
        GameController.GetCoins(120);
        GameController.Save();
        Clothing.SelectClothing(Clothing.Type.SHIRT, "shirt_7");
        HighScoreSnapshot.Instance().SaveInfo("female_2", new string[0], new Clothing.ClothingComboDescriptor[0], new[] { Gun.DefaultDescriptor() }, 2);
        GameController.numCoins = 0;
        Start();
        Engine.Run(1f);
        Assert.Equal(120, GameController.numCoins);
        Assert.Equal("120", Text("CurrencyUI/coinsText"));
        Assert.Equal(MenuType.START, MenusManager.Instance().GetCurMenuType());
        Assert.True(Active("MenuArena") && Active("StartMenu") && !Active("CharacterMenu"));
        // Rank 2 from the saved high-score info shows as "2nd"; the female_2 head id gives a
        // FemaleBody, with the head under its AimUpPivot.
        Assert.Equal("2nd", Text("HighScoreSnapshot/rankText"));
        Assert.NotNull(Obj("HighScoreSnapshot/bodyParent/FemaleBody/AimUpPivot/female_2"));
        Assert.Contains("camera: render SnapshotCamera", Said());
        // The stand uses the default head male_1, the saved shirt_7 and the default gun, named
        // COMMON_PISTOL.
        Assert.NotNull(Obj("SoldierStand/bodyParent/MaleBody/AimUpPivot/male_1"));
        Assert.NotNull(Obj("SoldierStand/bodyParent/MaleBody/shirt_7"));
        Assert.NotNull(Obj("SoldierStand/bodyParent/MaleBody/COMMON_PISTOL"));
    }

    [Fact]
    public void MenusOpenGoBackCloseAndQuit()
    {
        // Each menu change is prepared first and then made by leaving the start menu.
        Run("MenusManager.PrepareFriendsMenuTransition", "MenusManager.TransitionFromStartMenu");
        Assert.True(Active("FriendsMenu") && !Active("StartMenu"));
        Run("BackButton.Press");
        Assert.True(Active("StartMenu") && !Active("FriendsMenu"));
        Run("MenusManager.PrepareCharacterMenuTransition", "MenusManager.TransitionFromStartMenu");
        Assert.Equal(MenuType.CHARACTER, MenusManager.Instance().GetCurMenuType());
        // The wait lets the close finish before the arena, the light and the menu music are
        // checked off.
        Run("SoundManager.PlayMenuMusic", "MenusManager.CloseAllMenus", "wait 1");
        Assert.False(Active("MenuArena") || Active("CharacterMenu") || Active("MenusManager/menuLight"));
        Assert.False(Obj("SoundManager/MenuMusic").GetComponent<AudioSource>().isPlaying);
        Run("MenusManager.OpenMatchmakingMenu");
        Assert.True(Active("MenusManager/matchmakingPanelObj"));
        bool quit = false;
        // Quit raises Application.quitting; the handler is removed again because that static event
        // outlives the test.
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Run("QuitBack.Press");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void MatchResultsShowSaveAndProgress()
    {
        // The Populate arguments show as "1/10"; the 3.5 seconds let the results screen fill in
        // before it is read.
        Run("MenuMatchOverMP.Populate 1 10", "MenusManager.OpenMenu MP_MATCH_OVER", "wait 3.5");
        Assert.Equal("1/10", Text("MenuMatchOverMP/rankValueText"));
        Assert.Equal("3", Text("MenuMatchOverMP/killCountValueText"));
        Assert.Equal("56%", Text("MenuMatchOverMP/gearValueText"));
        Assert.Equal("SCORE: 161", Text("MenuMatchOverMP/scoreValueText"));
        Assert.Equal("16", Text("MenuMatchOverMP/coinsValueText"));
        // Coins start at 0, so numCoins equals the 16 shown; the score of 161 is also the XP
        // mission value and the leaderboard report.
        Assert.Equal(16, GameController.numCoins);
        Assert.Equal(1, GameController.matchesRun);
        Assert.Contains("\"onlineFirstPlaces\":1", PlayerPrefs.GetString("playerStats"));
        Assert.Equal(1, PlayerPrefs.GetInt("mission_WIN_ONLINE"));
        Assert.Equal(161, PlayerPrefs.GetInt("mission_XP"));
        // The 1000 set in GameTest is replaced by rank 1, which is also saved in highScoreInfo and
        // drawn as "1st".
        Assert.Equal(1, ShareSnapshot.highestRank);
        Assert.Contains("\"rank\":1", PlayerPrefs.GetString("highScoreInfo"));
        Assert.Equal("1st", Text("ShareSnapshot/rankText"));
        string said = Said();
        Assert.Contains("leaderboard: 161", said);
        Assert.Contains("speaker: Menu_Results_First", said);
        Assert.True(Active("MenuMatchOverMP/freeCoinsButton"));
    }

    [Fact]
    public void MatchOverButtonsGiveAndJoin()
    {
        // From 0 coins, the free-coins button gives 60.
        Run("MenusManager.OpenMenu MP_MATCH_OVER", "MenuMatchOverMP.FreeCoinsPressed", "wait 0.1");
        Assert.Equal(60, GameController.numCoins);
        // The ad stub reports a finished video a second later; the 1.5 seconds cover that, adding
        // 20 coins for 80.
        Run("MenuMatchOverMP.WatchAdPressed", "wait 1.5");
        Assert.Equal(80, GameController.numCoins);
        Assert.Equal("You got 20 coins!", Text("ConfirmationWindow/messageText"));
        // With 40 more, 120 coins, opening the crate leaves 20, so it costs 100, and it unlocks
        // the id shown as the prize.
        GameController.GetCoins(40);
        Run("MenuMatchOverMP.OpenPrizeCrate");
        Assert.Equal(20, GameController.numCoins);
        Assert.Equal(1, PlayerPrefs.GetInt("clothing_" + Text("LootBox/prizeText")));
        Run("MenuMatchOverMP.TrophyPrizeAccepted", "wait 1.1");
        // Accepting the trophy prize gives 5 gems once its wait has passed.
        Assert.Equal(5, GameController.gems);
        Run("MenuMatchOverMP.ShowPictureButton", "MenuMatchOverMP.ResultsSound");
        Assert.Equal("pictureButton_appear", Obj("MenuMatchOverMP/pictureButton").GetComponent<Animator>().state);
        Run("MenuMatchOverMP.PlayAgain room42", "MenuMatchOverMP.PlayAgain \"\"");
        string said = Said();
        Assert.Contains("speaker: Menu_Results_Regular", said);
        Assert.Contains("server: joined room42", said);
        // The second PlayAgain has an empty room name and joins a random room, so another "server:
        // joined room" is looked for after the room42 line; adding 6 skips "room42" itself.
        Assert.Contains("server: joined room", said.Substring(said.IndexOf("room42") + 6));
        // After PlayAgain the match counts as ended and the matchmaking panel is shown.
        Assert.True(MatchManager.Instance().GameHasEnded());
        Assert.True(Active("MenusManager/matchmakingPanelObj"));
    }

    [Fact]
    public void RewardedVideosGiveTheirRewards()
    {
        // The video stub answers after one second and the message lands a frame later, so there
        // are no coins at 0.5 seconds and 20 after one more.
        Run("MenusManager.OpenMenu CHARACTER", "VIDEOREWARD.ShowRewardedVideoAd COINS_20", "wait 0.5");
        Assert.Equal(0, GameController.numCoins);
        Run("wait 1");
        Assert.Equal(20, GameController.numCoins);
        Run("VIDEOREWARD.ShowRewardedVideoAd FREE_GEMS", "wait 1.5");
        Assert.Equal(5, GameController.gems);
        // After the free gems, RewardedAdsAvailable reports false.
        Assert.False(WizTimer.Instance().RewardedAdsAvailable());
        Run("VIDEOREWARD.ShowRewardedVideoAd POWER_UP", "wait 1.5");
        // The power-up reward adds a rifle as the player's last gun.
        Assert.Equal(Gun.GunType.RIFLE, NetworkedPlayer.myPlayer.GunDescriptors().Last().type);
        Run("VIDEOREWARD.ShowRewardedVideoAd RE_SPIN", "wait 1.5");
        Assert.Equal(1, PlayerPrefs.GetInt("clothing_" + Text("LootBox/prizeText")));
        Run("VIDEOREWARD.ShowRewardedVideoAd PRIZE_BOX_COINS", "wait 4");
        // The prize-box coins are random: 20 to 32 on top of the 20 already held gives 40 to 52.
        Assert.InRange(GameController.numCoins, 40, 52);
        // Splitting on a text gives one piece more than it has occurrences, so 5 means one
        // DisplayVideo for each of the five rewards asked.
        Assert.Equal(5, Said().Split("android: MiAdManager.DisplayVideo(Videomenu)").Length - 1);
    }

    [Fact]
    public void InterstitialsRefuseOrShowAndMute()
    {
        AdController ads = AdController.Instance();
        // Right after boot the interstitial is refused.
        Assert.False(ads.ShowInterstitialAd());
        Engine.Run(121f);
        System.IO.File.WriteAllText("ServerSideSettings.json", "{\"popupAds\":false}");
        // After the wait, popup ads turned off in the server settings still refuse it.
        Assert.False(ads.ShowInterstitialAd());
        // The file is deleted at once, so the noAds check and the later ones run on default
        // settings.
        System.IO.File.Delete("ServerSideSettings.json");
        AdController.noAds = 1;
        Assert.False(ads.ShowInterstitialAd());
        AdController.noAds = 0;
        // With nothing blocking, the one interstitial the Ogury component loads on waking is shown
        // and the sound is muted.
        Assert.True(ads.ShowInterstitialAd());
        Assert.Equal(0f, AudioListener.volume);
        Assert.Contains("ogury: interstitial", Said());
        // That interstitial is used up, so the next one falls back to a Unity Ads video, whose
        // finish a second later brings the volume back to 1.
        Engine.Run(246f);
        Assert.True(ads.ShowInterstitialAd());
        Assert.Contains("unity ads: showing video", Said());
        Engine.Run(1.5f);
        Assert.Equal(1f, AudioListener.volume);
        // With the sound setting off, the volume stays at 0 after the ad.
        PlayerPrefs.SetInt("sound", 0);
        Engine.Run(246f);
        Assert.True(ads.ShowInterstitialAd());
        Engine.Run(1.5f);
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void NoAdsIsSavedAndHidesTheOffer()
    {
        // The button is shown by hand so that hiding it can be checked.
        Obj("MenuMatchOverMP/noAdsButton").SetActive(true);
        Run("VIDEOREWARD.NoAdsPurchased");
        // The NoAdsPurchased command alone leaves noAds at 0; the store purchase below sets it.
        Assert.Equal(0, AdController.noAds);
        Purchaser.Instance().ProcessPurchase(new PurchaseEventArgs(MakeStore().First(p => p.definition.id == Purchaser.kProductIDNoAds)));
        Run("VIDEOREWARD.HideBannerAd", "VIDEOREWARD.DestroyBannerAd");
        Assert.False(Active("MenuMatchOverMP/noAdsButton"));
        Assert.Contains("speaker: Menu_Coin_ChaChing", Said());
        // noAds is cleared and the game rebooted, so reading 1 again shows it was saved.
        AdController.noAds = 0;
        Start();
        Assert.Equal(1, AdController.noAds);
    }

    [Fact]
    public void DailyPrizeBoxOpensAndWaits()
    {
        Engine.Frame();
        // With no match run and the starting tutorial status, neither box button shows.
        Assert.False(Active("RewardBox/prizeButton") || Active("RewardBox/timeButton"));
        GameController.matchesRun = 1;
        GameController.menuTutorialStatus = 2;
        // Once a match has run and the tutorial status is 2, the next frame shows the prize button
        // and sets the animator's Ready.
        Engine.Frame();
        Assert.True(Active("RewardBox/prizeButton") && !Active("RewardBox/timeButton"));
        Assert.True(Obj("RewardBox/anim").GetComponent<Animator>().GetBool("Ready"));
        Run("RewardBox.OpenBox", "wait 1.8");
        int prize = int.Parse(Text("RewardBox/coinPrizeText"));
        // The prize is random from 20 to 32 coins and, from an empty purse, equals numCoins.
        Assert.InRange(prize, 20, 32);
        Assert.Equal(prize, GameController.numCoins);
        Run("wait 1");
        Assert.InRange(WizTimer.Instance().GetTimeLeft(), 418, 420);
        Assert.True(Active("RewardBox/timeButton") && !Active("RewardBox/prizeButton"));
        Run("RewardBox.CheckTime");
        Assert.StartsWith("00:0", Text("RewardBox/timerText"));
        Run("RewardBox.Deactivate");
        Assert.False(Active("RewardBox/availableText"));
        // Activate brings back the available text, and WatchVidForReward asks for a video.
        Run("RewardBox.Activate", "RewardBox.WatchVidForReward");
        Assert.True(Active("RewardBox/availableText"));
        Assert.Contains("DisplayVideo", Said());
    }

    [Fact]
    public void StoreScreensShowAndDismiss()
    {
        Run("IAPSMANAGER.ShowCoins");
        // ShowCoins opens the store canvas on its coin page inside the regular frame.
        Assert.True(Active("IAPSMANAGER/canvas") && Active("IAPSMANAGER/coinGroup") && !Active("IAPSMANAGER/gemGroup") && Active("IAPSMANAGER/regularFrame"));
        Run("IAPSMANAGER.ShowGems");
        Assert.True(Active("IAPSMANAGER/gemGroup") && Active("IAPSMANAGER/freeGemsButton"));
        // Once rewarded ads are put off for 30 seconds, the gem page hides its free-gems button.
        WizTimer.Instance().SetNewRewardedAdsTime(30f);
        Run("IAPSMANAGER.ShowGems");
        Assert.False(Active("IAPSMANAGER/freeGemsButton"));
        Run("IAPSMANAGER.ShowChristmasOffer");
        // The Christmas offer uses the one-time frame and shows no dismiss button of its own.
        Assert.True(Active("IAPSMANAGER/santaOffer") && Active("IAPSMANAGER/oneTimeFrame") && !Active("IAPSMANAGER/offerDismiss"));
        Run("IAPSMANAGER.Dismiss");
        Assert.False(Active("IAPSMANAGER/canvas"));
        GameController.matchesRun = 3;
        // Shown twice with 3 matches run, the one-time offer still records iapOffer as 1 and makes
        // a special offer available.
        Run("IAPSMANAGER.ShowOneTime", "IAPSMANAGER.ShowOneTime");
        Assert.Equal(1, PlayerPrefs.GetInt("iapOffer"));
        Assert.True(WizTimer.Instance().SpecialOfferAvailable());
    }

    [Fact]
    public void BuyingAsksThePayBridgeWhichAnswersUnpaid()
    {
        // BuyCoins1 asks the pay bridge, whose stub answers with an empty id, so the buy fails and
        // no coins are given.
        Run("IAPSMANAGER.BuyCoins1", "wait 0.1");
        string said = Said();
        Assert.Contains("android: PayManager.DoPay(wiz_gunsroyale_coins1)", said);
        Assert.Contains("BuyFail", said);
        Assert.Equal(0, GameController.numCoins);
        // Each of these six commands is refused with the same printed message, counted below, and
        // gives nothing.
        Run("IAPSMANAGER.IAPS_Buy wiz_gunsroyale_coins1", "IAPSMANAGER.BuySuccess wiz_gunsroyale_coins1", "GameController.GetCoins 100", "GameController.GetGems 400",
            "CurrencyUI.GiveRewardedCoins 20", "CurrencyUI.GiveRewardedGems 5 0", "wait 1");
        Assert.Equal((0, 0), (GameController.numCoins, GameController.gems));
        Assert.Equal(6, Said().Split("refused: only the store answers").Length - 1);
        // answerPaid makes the bridge answer with the product id; GameTest resets it for later
        // tests.
        com.elnolio.lysq.game.mi.PayManager.answerPaid = true;
        Run("IAPSMANAGER.BuyGems3", "wait 0.1");
        // The third gem pack gives 400 gems and says so in the confirmation window.
        Assert.Equal(400, GameController.gems);
        Assert.Equal("You got 400 gems!", Text("ConfirmationWindow/messageText"));
    }

    [Fact]
    public void UnityIapFindsNoStoreUnlessATestMakesOne()
    {
        Purchaser purchaser = Purchaser.Instance();
        // With no store made, prices show "---" and restoring fails as not initialized.
        Run("IAPSMANAGER.InitializePurchasing", "IAPSMANAGER.RestorePurchases");
        Assert.Equal("---", purchaser.gems2Text.text);
        Assert.Contains("RestorePurchases FAIL. Not initialized.", Said());
        // MakeStore prices every product at "$1", which the Christmas pack label then shows.
        Product[] products = MakeStore();
        Assert.Equal("$1", purchaser.christmasPackText.text);
        // Restoring is not supported on the Android platform the stub reports.
        Run("IAPSMANAGER.RestorePurchases");
        Assert.Contains("Not supported on this platform", Said());
        // The Christmas pack unlocks shirt_40, gives 10 gems and turns noAds on.
        purchaser.ProcessPurchase(new PurchaseEventArgs(products.First(p => p.definition.id == Purchaser.kProductIDPackChristmas)));
        Assert.Equal(1, PlayerPrefs.GetInt("clothing_shirt_40"));
        Assert.Equal(10, GameController.gems);
        Assert.Equal(1, AdController.noAds);
        purchaser.OnPurchaseFailed(products[0], PurchaseFailureReason.UserCancelled);
        Assert.Contains("OnPurchaseFailed: FAIL", Said());
    }

    [Fact]
    public void SharingAndSocialUnlockAndOpenLinks()
    {
        // Sharing from a clothing panel entry unlocks shirt_7 and confirms it.
        Run("ShareSnapshot.Share ClothingPanelEntry");
        Assert.Equal(1, PlayerPrefs.GetInt("clothing_shirt_7"));
        Assert.Equal("Unlocked!", Text("ConfirmationWindow/messageText"));
        // Prefs are cleared so the rate-us unlock of shirt_7 is seen afresh.
        PlayerPrefs.DeleteAll();
        Run("SocialPrize.OpenRateUs ClothingPanelEntry", "SocialPrize.OpenFacebook", "SocialPrize.OpenDiscord", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("clothing_shirt_7"));
        string said = Said();
        // These three actions give exactly two interstitial calls, and both pages are opened
        // through OpenURL.
        Assert.Equal(2, said.Split("android: MiAdManager.DisplayInsert()").Length - 1);
        Assert.Contains("browser: https://www.facebook.com/gunsroyale", said);
        Assert.Contains("browser: https://www.discord.com/", said);
    }

    [Fact]
    public void SnapshotsPictureTheBestGearAndRank()
    {
        Clothing.ClothingComboDescriptor[] armor = { new Clothing.ClothingComboDescriptor { type = Clothing.Type.MASK, clothingParts = new[] { new Clothing.ClothingDescriptor { id = "mask_4" } } } };
        // Only the rare rifle is rigged on the share body, not the default pistol or the null
        // entry.
        Gun.GunDescriptor[] guns = { Gun.DefaultDescriptor(), new Gun.GunDescriptor { rarity = Rarity.RARE, type = Gun.GunType.RIFLE }, null };
        Engine.Run(1f);
        // Said here drops the boot output, so only the snapshot lines are checked.
        Said();
        ShareSnapshot.Instance().MakeSnapshot("female_1", new[] { "pants_2" }, armor, guns, 2);
        HighScoreSnapshot.Instance().MakeSnapshot("male_3", new string[0], armor, guns, 12);
        Engine.Run(0.5f);
        Transform body = Obj("ShareSnapshot/bodyParent").transform.Cast<Transform>().Single();
        Assert.Equal(new[] { "Model", "AimUpPivot", "pants_2", "mask_4", "RARE_RIFLE" }, body.Cast<Transform>().Select(t => t.name));
        Assert.Equal("2nd", Text("ShareSnapshot/rankText"));
        // Rank 2 shows the second plaque set, rankPlaqueImages1, not the first.
        Assert.True(Active("ShareSnapshot/rankPlaqueImages1") && !Active("ShareSnapshot/rankPlaqueImages0"));
        // 12 takes "th" by the 11-to-13 rule, not "nd".
        Assert.Equal("12th", Text("HighScoreSnapshot/rankText"));
        // The share body sits on the layer named HighScoreSnapshot, which NameToLayer hands out on
        // first use.
        Assert.Equal(LayerMask.NameToLayer("HighScoreSnapshot"), body.gameObject.layer);
        string said = Said();
        // Each camera render is followed at once by a 256 by 256 read from a render texture.
        Assert.Contains("camera: render SnapshotShareCamera\ntexture: read 256x256 from render texture", said);
        Assert.Contains("camera: render SnapshotCamera\ntexture: read 256x256 from render texture", said);
    }

    [Fact]
    public void SoldierStandWearsTheChosenClothes()
    {
        Clothing.SelectClothing(Clothing.Type.HAT, "hat_3");
        Clothing.SelectClothing(Clothing.Type.SHOES, "shoes_1");
        // The chosen hat and shoes are rigged after the head pivot and before the default pistol,
        // in slot order.
        Run("SoldierStand.Repopulate", "wait 0.1");
        Transform body = Obj("SoldierStand/bodyParent").transform.Cast<Transform>().Single();
        Assert.Equal(new[] { "Model", "AimUpPivot", "hat_3", "shoes_1", "COMMON_PISTOL" }, body.Cast<Transform>().Select(t => t.name));
        Assert.Equal(LayerMask.NameToLayer("UI_World"), body.gameObject.layer);
    }

    [Fact]
    public void RemoveButtonTakesOffThePanelsClothing()
    {
        Clothing.SelectClothing(Clothing.Type.SHIRT, "shirt_7");
        // Removing takes the shirt off the stand and clears its choice to the empty string.
        Run("SoldierStand.Repopulate", "RemoveButton.OnPressed", "wait 0.1");
        Assert.Equal("", Clothing.SelectedClothingId(Clothing.Type.SHIRT));
        Assert.DoesNotContain(Obj("SoldierStand/bodyParent").transform.GetComponentsInChildren<Clothing>(), c => c.name == "shirt_7");
    }

    [Fact]
    public void SoundsPlayFadeAndStop()
    {
        // Of the two Menu_Back sounds at a point, the one at x 35 plays at 0.5 and the one at x
        // 100 prints nothing; StopSound2D stops the object named Audio2D, PlayMenuSound false
        // plays Menu_Back and PlayMenuSoundStatic true plays Menu_Forward.
        Run("SoundManager.PlaySound2D Menu_Error", "SoundManager.PlaySoundAt Menu_Back 35,0,0", "SoundManager.PlaySoundAt Menu_Back 100,0,0",
            "SoundManager.PlayLoop2D Menu_TitleSound", "SoundManager.StopSound2D", "SoundManager.PlayWindLoop",
            "SoundManager.PlayMenuSound false", "SoundManager.PlayMenuSoundStatic true", "SoundManager.PlayMenuError");
        Assert.Equal(new[] { "speaker: Menu_Error at 1", "speaker: Menu_Back at 0.5", "speaker: Menu_TitleSound (loop)", "speaker: stop Audio2D", "speaker: Wind",
            "speaker: Menu_Back at 1", "speaker: Menu_Forward at 1", "speaker: Menu_Error at 1" }, Said().Split('\n').Where(l => l.StartsWith("speaker")));
    }

    [Fact]
    public void RoofHidesWhileTheObservedPlayerIsInside()
    {
        // A water object entering the roof leaves its panels shown; a player entering hides both.
        Run("enter Water Roof");
        Assert.True(Active("Roof/RoofPanelA"));
        Run("enter Player Roof");
        Assert.False(Active("Roof/RoofPanelA") || Active("Roof/RoofPanelB"));
        // On exit both panels return and the roof's select collider stays disabled.
        Run("exit Player Roof");
        Assert.True(Active("Roof/RoofPanelA") && Active("Roof/RoofPanelB"));
        Assert.False(Obj("Roof/RoofSelect").GetComponent<Collider>().enabled);
        Run("Roof.RegisterRoofPanels");
        Assert.Contains("Found 2 roof panels", Said());
    }

    [Fact]
    public void RagdollSplashesOnceInsideThePlayArea()
    {
        // Entering water twice makes one splash effect and one splash sound; the effect is gone
        // after 3.1 seconds.
        Run("enter Water RagdollPart", "enter Water RagdollPart");
        Assert.Single(Engine.Objects, o => o.name == "SplashEffect(Clone)");
        Assert.Single(Said().Split("\n"), l => l.StartsWith("speaker: Gameplay_Water_Splash"));
        Run("wait 3.1");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "SplashEffect(Clone)");
        Start();
        // After a reboot the ragdoll is moved to x 150, and entering water there makes no splash.
        Obj("Ragdoll").transform.position = new Vector3(150f, 0f, 0f);
        Run("enter Water RagdollPart");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "SplashEffect(Clone)");
    }

    [Fact]
    public void SafeAreaLineScalesTilesAndHides()
    {
        // A radius of 20 scales the ring to 20, sets the texture scale x to 2.5 and both line
        // widths to 0.04.
        Run("SafeAreaLine.SetRadius 20");
        LineRenderer line = Obj("SafeAreaLine/Line").GetComponent<LineRenderer>();
        Assert.Equal(20f, Obj("SafeAreaLine").transform.localScale.x);
        Assert.Equal(2.5f, line.sharedMaterial.GetTextureScale("_MainTex").x);
        Assert.Equal(0.04f, line.startWidth, 5);
        Assert.Equal(0.04f, line.endWidth, 5);
        Run("SafeAreaLine.SetRadius 0");
        Assert.Equal(0f, Obj("SafeAreaLine").transform.localScale.y);
    }

    [Fact]
    public void ScoresButtonTogglesTheListAgainstTheInput()
    {
        // Each press swaps the scores list and the input manager, playing Menu_Forward to open and
        // Menu_Back to close.
        Run("ScoresButton.OnPressed");
        Assert.True(Active("ScoresButton/scoresList") && !Active("ScoresButton/inputManager"));
        Run("ScoresButton.OnPressed");
        Assert.True(!Active("ScoresButton/scoresList") && Active("ScoresButton/inputManager"));
        Assert.Contains("speaker: Menu_Forward at 1\nspeaker: Menu_Back at 1", Said());
    }

    [Fact]
    public void QuitPromptNamesTheMode()
    {
        Assert.Equal("Leave this match?", Text("QuitGamePrompt"));
        // The text is refreshed on enable, so the prompt is toggled off and on after the switch to
        // Blitz.
        MatchManager.Instance().gameType = GameMode.Blitz;
        Obj("QuitGamePrompt").SetActive(false);
        Obj("QuitGamePrompt").SetActive(true);
        Assert.Equal("Leave this Blitz match?", Text("QuitGamePrompt"));
    }

    [Fact]
    public void PromptsDismiss()
    {
        Run("RateUsPrompt.PressedNo", "SignInBG.Dismiss");
        Assert.False(Active("RateUsPrompt/prompt") || Active("SignInBG"));
    }

    [Fact]
    public void SolosButtonPressesItselfWhenTeamsAreOff()
    {
        Assert.DoesNotContain("Solos selected", Said());
        // With team modes turned off in the server settings and a reboot, the solos button presses
        // itself; Dispose deletes the file.
        System.IO.File.WriteAllText("ServerSideSettings.json", "{\"allowTeamBasedModes\":false}");
        Start();
        Assert.Contains("Solos selected", Said());
    }

    [Fact]
    public void EffectsColourDriftAndExpire()
    {
        Run("SinColor.ChangeColors 1,0,0 0,0,1", "wait 1");
        // t follows the sine at double speed between 0 and 1, and red fades as t grows: when sin
        // is 0, t is 0.5 and red is 0.5.
        float t = (Mathf.Sin(2f * Time.time) + 1f) * 0.5f;
        Assert.Equal(1f - t, Obj("SinColor").GetComponent<Text>().color.r, 4);
        MeshRenderer arm = Obj("SkinPart/Arm").GetComponent<MeshRenderer>();
        // Colorize with the same colour returns the one material that both the arm and the leg
        // share.
        Material skin = Obj("SkinPart").GetComponent<SkinPart>().Colorize(new Color(1f, 0.5f, 0.5f));
        Assert.Same(skin, arm.sharedMaterial);
        Assert.Same(skin, Obj("SkinPart/Leg").GetComponent<MeshRenderer>().sharedMaterial);
        Assert.Same(skin, Obj("SkinPart").GetComponent<SkinPart>().Colorize(new Color(1f, 0.5f, 0.5f)));
        // ShareMaterial Line puts the line's material on the arm too.
        Run("SkinPart.ShareMaterial Line");
        Assert.Same(Obj("SafeAreaLine/Line").GetComponent<LineRenderer>().sharedMaterial, arm.sharedMaterial);
        // The spawn effect rises so that its height equals the game time, and it is gone 5 seconds
        // later.
        Assert.Equal(Time.time, Obj("SpawnEffect").transform.position.y, 3);
        Run("wait 5");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "SpawnEffect");
        Run("SpawnMarker.Colorize 1,0.5,0 Bob");
        // Colorizing the marker orange gives its dark image a green of 0.3 from the 0.5 given, and
        // names it Bob.
        Assert.Equal(0.3f, Obj("SpawnMarker/darkImage").GetComponent<Image>().color.g, 4);
        Assert.Equal("Bob", Text("SpawnMarker/nameText"));
        // Opening START after closing all menus brings the arena back.
        Run("MenusManager.CloseAllMenus", "MenusManager.OpenMenu START");
        Assert.True(Active("MenuArena"));
    }
}

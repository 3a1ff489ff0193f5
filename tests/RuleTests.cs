/*
 * Tests of the game's rules against the shared scene of GameTest. Each test sets static game state
 * and then drives the game through Run command strings, direct calls or the wait command. It then
 * reads the results back from UI texts, active objects, PlayerPrefs, Said() and static counters.
 * Where a test calls Start() between steps, it expects the checked values to be the same
 * afterwards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : GameTest
{
    /// <summary>
    /// Reads a text under the match-over menu, so each assert needs only the child's name.
    /// </summary>
    private static string Result(string name)
    {
        return Text("MenuMatchOverMP/" + name);
    }

    [Fact]
    public void OfflineResultsUseDifficulty()
    {
        // With offlineMode set, Populate takes the offline path and colours the label with the
        // chosen difficulty. A first place at HARD counts an offline hard win and sets the
        // mission_WIN_HARD pref, and no online match is counted.
        NetworkManagerWiz.offlineMode = true;
        GameController.difficulty = Difficulty.HARD;
        Run("MenuMatchOverMP.Populate 1 10");
        Assert.Equal("<color=#9FB7CDFF>HARD</color> Kills", Result("killsLabelText"));
        Assert.Equal("SCORE: 178", Result("scoreValueText"));
        Assert.Equal(1, GameController.playerStats.offlineHardWins);
        Assert.Equal(3, GameController.playerStats.offlineKills);
        Assert.Equal(0, GameController.playerStats.onlineMatches);
        Assert.Equal(1, PlayerPrefs.GetInt("mission_WIN_HARD"));
        // The offline match count is read only after Start, so the test expects it to outlast that
        // call.
        Start();
        Assert.Equal(1, GameController.playerStats.offlineMatches);
    }

    [Fact]
    public void ResultsOfAPlayerWhoNeverSpawnedScoreNothing()
    {
        // A player that never spawned gets "--" in every value, no coins and no counted online
        // match.
        NetworkedPlayer.myPlayer.hasSpawned = false;
        Run("MenuMatchOverMP.Populate 1 10");
        Assert.Equal("--", Result("killCountValueText"));
        Assert.Equal("--", Result("gearValueText"));
        Assert.Equal("SCORE: --", Result("scoreValueText"));
        Assert.Equal(0, MenuMatchOverMP.coinsCollected);
        Assert.Equal(0, GameController.playerStats.onlineMatches);
    }

    [Fact]
    public void ResultsOfADeadPlayerUseTheGearItLeft()
    {
        // Engine.Frame lets Unity finish the deferred Destroy, so Populate sees the player as gone
        // and falls back to the gear it left.
        Object.Destroy(NetworkedPlayer.myPlayer.gameObject);
        Engine.Frame();
        Run("MenuMatchOverMP.Populate 4 10");
        Assert.Equal("0", Result("killCountValueText"));
        Assert.Equal("56%", Result("gearValueText"));
    }

    [Fact]
    public void CoinsDivideByTheUpgradeLevel()
    {
        // At upgrade level 2 the calculation text reads SCORE/8, and the same populate gives 20
        // coins.
        GameController.coinMultLevel = 2;
        Run("MenuMatchOverMP.Populate 1 10");
        Assert.Equal("20", Result("coinsValueText"));
        Assert.Equal("SCORE/8 =", Result("coinsCalcText"));
    }

    [Fact]
    public void ResultsArePopulatedOncePerMatchAndNotInTheTutorial()
    {
        // A populate during the tutorial leaves the rank empty.
        MatchManager.isInTutorial = true;
        Run("MenuMatchOverMP.Populate 1 10");
        MatchManager.isInTutorial = false;
        Assert.Equal("", Result("rankValueText"));
        // Only the first populate of a match writes the rank. The later call with rank 5 leaves
        // 1/10, and so does one made after PlayAgain.
        Run("MenuMatchOverMP.Populate 1 10", "MenuMatchOverMP.Populate 5 10");
        Assert.Equal("1/10", Result("rankValueText"));
        Run("MenuMatchOverMP.PlayAgain room1", "MenuMatchOverMP.Populate 5 10");
        Assert.Equal("1/10", Result("rankValueText"));
    }

    [Fact]
    public void CollectedCoinsLandAfterTheirDelay()
    {
        // The coins land between 1.9 and 2.1 seconds after the menu opens and update the currency
        // text too. Turning the coins panel on again pays the same 16 once more after another
        // delay, which makes 32.
        Run("MenuMatchOverMP.Populate 1 10", "MenusManager.OpenMenu MP_MATCH_OVER", "wait 1.9");
        Assert.Equal(0, GameController.numCoins);
        Run("wait 0.2");
        Assert.Equal(16, GameController.numCoins);
        Assert.Equal("16", Text("CurrencyUI/coinsText"));
        Obj("MenuMatchOverMP/AfterMatchCoinsPanel").SetActive(true);
        Run("wait 2.1");
        Assert.Equal(32, GameController.numCoins);
    }

    [Fact]
    public void ResultsMenuOffersOneThingByMatchCountAndCoins()
    {
        // Each DoResultsMenu call shows one offer, picked from matchesRun, numCoins, the
        // special-offer timer and the noAds flag. Each case below changes one input and checks
        // which buttons are active.
        MenuMatchOverMP menu = MenuMatchOverMP.Instance();
        GameController.numCoins = 40;
        menu.DoResultsMenu();
        Assert.True(Active("MenuMatchOverMP/freeCoinsButton") && !Active("MenuMatchOverMP/continueButtons"));
        Assert.DoesNotContain("DisplayBanner", Said());
        // At 9 matches with 500 coins, free coins come with the continue buttons and a banner, but
        // no loot box.
        GameController.matchesRun = 9;
        GameController.numCoins = 500;
        menu.DoResultsMenu();
        Assert.True(Active("MenuMatchOverMP/freeCoinsButton") && !Active("MenuMatchOverMP/lootBoxButton") && Active("MenuMatchOverMP/continueButtons"));
        Assert.Contains("DisplayBanner", Said());
        GameController.matchesRun = 4;
        GameController.numCoins = 100;
        menu.DoResultsMenu();
        Assert.True(Active("MenuMatchOverMP/lootBoxButton") && !Active("MenuMatchOverMP/freeCoinsButton") && !Active("MenuMatchOverMP/noAdsButton"));
        // With no coins the rewarded video is offered and vidOffered is set. Once a special-offer
        // time is running, the no-ads offer replaces the video, and AdController.noAds = 1 hides
        // it.
        GameController.numCoins = 0;
        menu.DoResultsMenu();
        Assert.True(Active("MenuMatchOverMP/rewardedAdButton") && !Active("MenuMatchOverMP/noAdsButton") && AdController.vidOffered);
        WizTimer.Instance().SetNewSOTime(60f);
        menu.DoResultsMenu();
        Assert.True(Active("MenuMatchOverMP/noAdsButton") && Active("MenuMatchOverMP/noAdsSpecialOffer") && !Active("MenuMatchOverMP/rewardedAdButton"));
        AdController.noAds = 1;
        menu.DoResultsMenu();
        Assert.False(Active("MenuMatchOverMP/noAdsButton"));
    }

    [Fact]
    public void ReachingATrophyShowsItInsteadOfTheResults()
    {
        // ClearDonePopulate lets a second populate run in the same match. Together the two results
        // reach the first trophy at 250 kills, so the menu shows that trophy and its animation and
        // sound instead of the results, and matchesRun stays 0.
        Run("MenuMatchOverMP.Populate 1 10", "MenuMatchOverMP.ClearDonePopulate", "MenuMatchOverMP.Populate 1 10", "MenusManager.OpenMenu MP_MATCH_OVER");
        Assert.True(Active("MenuMatchOverMP/trophies0") && !Active("MenuMatchOverMP/trophies1") && Active("MenuMatchOverMP/bottomBands0"));
        Assert.Equal("250", Result("trophyKills"));
        Assert.Contains("GetTrophy", Obj("MenuMatchOverMP/dmAnimator").GetComponent<Animator>().triggers);
        Assert.Contains("speaker: Menu_TrophyAward", Said());
        Assert.Equal(0, GameController.matchesRun);
    }

    [Fact]
    public void TrophiesAreReachedOneAtATimeAndKept()
    {
        TrophiesManager trophies = TrophiesManager.Instance();
        // XP adds up across calls: 249 falls short of 250, and 1 more reaches it. Each call passes
        // at most one trophy, so the 10000 reaches only the 1000 target, and the next zero submit
        // reaches the one after that. A further zero submit then returns false. The two unlocked
        // trophies are still counted after Start.
        Assert.Equal(250, trophies.GetCurrentTargetXP());
        Assert.False(trophies.SubmitXP(249));
        Assert.True(trophies.SubmitXP(1));
        Assert.Equal(1000, trophies.GetCurrentTargetXP());
        Assert.True(trophies.SubmitXP(10000));
        Assert.True(trophies.SubmitXP(0));
        Assert.False(trophies.SubmitXP(0));
        Start();
        Assert.Equal(2, TrophiesManager.trophyUnlocked);
    }

    [Fact]
    public void FreeCoinsShrinkToTwenty()
    {
        // Each press gives ten coins fewer than the one before, down to a floor of 20, as the sum
        // below shows.
        for (int i = 0; i < 6; i++)
        {
            Run("MenuMatchOverMP.FreeCoinsPressed");
        }
        Run("wait 0.1");
        Assert.Equal(60 + 50 + 40 + 30 + 20 + 20, GameController.numCoins);
        Assert.Equal("+20", Result("getCoinsText"));
    }

    [Fact]
    public void TwentyCoinVideoRewardsOnlyTheMenusThatOfferIt()
    {
        // The friends menu does not offer the 20-coin video, so watching it gives no coins and
        // clears vidOffered.
        Run("MenusManager.OpenMenu FRIENDS", "VIDEOREWARD.ShowRewardedVideoAd COINS_20", "wait 1.5");
        Assert.Equal(0, GameController.numCoins);
        Assert.False(AdController.vidOffered);
    }

    [Fact]
    public void DailyPrizeWaitsGrow()
    {
        // With prizeNum prizes already opened, the next wait is 7, 20, 60 and then 120 minutes.
        // The range allows for the 3 seconds waited, and the fill image starts near empty.
        int[] minutes = { 7, 20, 60, 120 };
        for (int opened = 0; opened < minutes.Length; opened++)
        {
            PlayerPrefs.SetInt("prizeNum", opened);
            Start();
            Run("RewardBox.OpenBox", "wait 3");
            Assert.InRange(WizTimer.Instance().GetTimeLeft(), minutes[opened] * 60 - 3, minutes[opened] * 60);
            Assert.InRange(Obj("RewardBox/fillTimer").GetComponent<UnityEngine.UI.Image>().fillAmount, 0f, 0.01f);
        }
    }

    [Fact]
    public void PaidMiPurchasesGiveEachProductsAmount()
    {
        // With answerPaid set, each buy command credits its product at once.
        com.elnolio.lysq.game.mi.PayManager.answerPaid = true;
        (string buy, int coins, int gems)[] products = { ("BuyCoins1", 500, 0), ("BuyCoins2", 1200, 0), ("BuyCoins3", 4000, 0), ("BuyGems1", 0, 30), ("BuyGems2", 0, 165), ("BuyGems3", 0, 400) };
        foreach (var p in products)
        {
            // Both balances are zeroed before each product, so each assert sees only that
            // product's amount.
            GameController.numCoins = GameController.gems = 0;
            Run("IAPSMANAGER." + p.buy, "wait 0.1");
            Assert.Equal((p.coins, p.gems), (GameController.numCoins, GameController.gems));
        }
    }

    [Fact]
    public void StorePurchasesGiveEachProductsAmount()
    {
        (string id, int coins, int gems)[] products =
        {
            (Purchaser.kProductIDCoins1, 300, 0), (Purchaser.kProductIDCoins2, 1200, 0), (Purchaser.kProductIDCoins3, 4000, 0),
            (Purchaser.kProductIDGems1, 0, 30), (Purchaser.kProductIDGems2, 0, 150), (Purchaser.kProductIDGems3, 0, 400),
            (Purchaser.kProductIDPack1, 300, 30), (Purchaser.kProductIDPack2, 700, 150), (Purchaser.kProductIDPack3, 600, 200), (Purchaser.kProductIDNoAds, 0, 0)
        };
        // The no-ads product is last in the list, so the checks after the loop see its side
        // effects. It gives no currency but sets the noAds pref, hides the settings button, shows
        // a confirmation and closes the store canvas.
        foreach (var p in products)
        {
            GameController.numCoins = GameController.gems = 0;
            Purchaser.Instance().ProcessPurchase(new PurchaseEventArgs(new Product(p.id, "$1")));
            Assert.Equal((p.coins, p.gems), (GameController.numCoins, GameController.gems));
        }
        Assert.Equal(1, PlayerPrefs.GetInt("noAds"));
        Assert.False(Active("SettingsMenu/noAdsButton"));
        Assert.Equal("Ads removed!", Text("ConfirmationWindow/messageText"));
        Assert.False(Active("IAPSMANAGER/canvas"));
    }

    [Fact]
    public void WizTimerKeepsWallClockWaits()
    {
        WizTimer timer = WizTimer.Instance();
        // A fresh timer has the prize and rewarded ads ready and no special offer. A set time
        // blocks the prize and ads until it runs out, but keeps the special offer open while it
        // runs.
        Assert.True(timer.PrizeAvailable() && timer.RewardedAdsAvailable() && !timer.SpecialOfferAvailable());
        timer.SetNewPrizeTime(7f);
        timer.SetNewSOTime(10f);
        timer.SetNewRewardedAdsTime(30f);
        Start();
        timer = WizTimer.Instance();
        Assert.False(timer.PrizeAvailable() || timer.RewardedAdsAvailable());
        Assert.True(timer.SpecialOfferAvailable());
        // The prize time of 7 reads as seven minutes, or 06:59 if a second has already passed.
        Assert.Contains(timer.GetTimerString(), new[] { "00:07:00", "00:06:59" });
        // Setting both times to zero turns the rule around: the prize is ready again and the
        // special offer is closed.
        timer.SetNewPrizeTime(0f);
        timer.SetNewSOTime(0f);
        Assert.True(timer.PrizeAvailable() && !timer.SpecialOfferAvailable());
    }

    [Fact]
    public void TextsAreOrdinalAndLocalized()
    {
        // Numbers ending in 11 to 13, such as 111, take "th". Otherwise the last digit picks the
        // suffix, as in 101st.
        Assert.Equal(new[] { "1st", "2nd", "3rd", "4th", "11th", "12th", "13th", "21st", "22nd", "23rd", "111th", "101st" },
            new[] { 1, 2, 3, 4, 11, 12, 13, 21, 22, 23, 111, 101 }.Select(Util.OrdinalSuffix));
        // Arguments fill the localized string, and a missing key comes back as the key itself.
        Assert.Equal("YOU GOT 5 GEMS AND 300 COINS!", Localizer.String("gr_191", true, "5", "300"));
        Assert.Equal("gr_999", Localizer.String("gr_999"));
    }
}

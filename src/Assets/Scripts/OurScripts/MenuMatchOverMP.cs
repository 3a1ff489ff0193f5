/*
 * Runs the end-of-match results screen for online and offline matches. Populate runs once per
 * match, until PlayAgain or ClearDonePopulate resets it. It turns rank, kills and equipped gear
 * rarity into a clamped score and a coin reward, updates and saves player stats, missions, the
 * leaderboard total and trophy XP, and schedules snapshots. OpenMenu then plays either the trophy
 * sequence or the results flow. DoResultsMenu pays out the static coinsCollected and picks which
 * offer button to leave visible. The button handlers give more coins and can reveal the loot box
 * after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using AppAdvisory.social;
using UnityEngine;
using UnityEngine.UI;

public class MenuMatchOverMP : Menu
{
	[SerializeField]
	private Button[] playAgainButtons;

	[SerializeField]
	private Animator pictureButton;

	[SerializeField]
	private Animator dmAnimator;

	[SerializeField]
	private GameObject continueButtons;

	[SerializeField]
	private GameObject singleHomeButton;

	[SerializeField]
	private GameObject rewardedAdButton;

	[SerializeField]
	private GameObject RateUsButton;

	public GameObject noAdsButton;

	public Text noAdsSpecialOffer;

	[SerializeField]
	private GameObject freeCoinsButton;

	[SerializeField]
	private GameObject lootBoxButton;

	[SerializeField]
	private PrizePanel prizePanel;

	[SerializeField]
	private GameObject[] trophies;

	[SerializeField]
	private GameObject[] trophyTitles;

	[SerializeField]
	private GameObject[] topBands;

	[SerializeField]
	private GameObject[] midBands;

	[SerializeField]
	private GameObject[] bottomBands;

	[SerializeField]
	private Text trophyKills;

	[SerializeField]
	private LootBoxMenuController lootBox;

	[SerializeField]
	private Text getCoinsText;

	[SerializeField]
	private ParticleSystem confettii;

	[SerializeField]
	private Text killsLabelText;

	[SerializeField]
	private Text rankValueText;

	[SerializeField]
	private Text killCountValueText;

	[SerializeField]
	private Text gearValueText;

	[SerializeField]
	private Text scoreValueText;

	[SerializeField]
	private Text coinsValueText;

	[SerializeField]
	private Text coinsCalcText;

	[SerializeField]
	private Transform trophyBodyParent;

	private const int pointsPerKill = 10;

	private const int pointsPerLevel = 5;

	private const int pointsPerCoin = 1;

	/// <summary>
	/// Coins earned by the last Populate, paid out by GiveCollectedCoins; set to 0 when the player
	/// never spawned.
	/// </summary>
	public static int coinsCollected;

	/// <summary>
	/// Set in Awake, so Instance returns the most recently awakened screen.
	/// </summary>
	private static MenuMatchOverMP menu;

	/// <summary>
	/// Stops Populate from counting the same match twice; cleared by PlayAgain and
	/// ClearDonePopulate.
	/// </summary>
	private bool donePopulate;

	/// <summary>
	/// Final rank, or 0 when the player never spawned; ResultsSound plays the first-place sound and
	/// confetti only for 1.
	/// </summary>
	private int placement;

	/// <summary>
	/// Set by Populate when a trophy unlocks and consumed by the next OpenMenu.
	/// </summary>
	private bool newTrophy;

	/// <summary>
	/// Counts DoResultsMenu calls on this instance; (n + 2) % 3 == 0 is true for n = 1, 4, 7, so a
	/// rewarded video is queued on every third results screen starting with the first.
	/// </summary>
	private int localMatchesRun;

	private bool doRewardedVid;

	private int prizeType;

	public void GiveCollectedCoins()
	{
		CurrencyUI.Instance().GiveRewardedCoins(coinsCollected, 2);
	}

	public void GiveRewardedCoins(int amount)
	{
		CurrencyUI.Instance().GiveRewardedCoins(amount);
	}

	protected override void Awake()
	{
		base.Awake();
		menu = this;
	}

	public static MenuMatchOverMP Instance()
	{
		return menu;
	}

	/// <summary>
	/// rank is the 1-based placement among outOf participants. Returns without changes in the
	/// tutorial, after the game has ended, or when already populated.
	/// </summary>
	public void Populate(int rank, int outOf)
	{
		if (donePopulate || MatchManager.isInTutorial || MatchManager.Instance().GameHasEnded())
		{
			return;
		}
		// Only detectable when the local player object exists; otherwise the cached static
		// descriptors are used and the player counts as spawned.
		bool neverSpawned = false;
		// Empty defaults make the loops below run zero times when no descriptors exist.
		Clothing.ClothingComboDescriptor[] clothingDescriptors = new Clothing.ClothingComboDescriptor[0];
		Gun.GunDescriptor[] gunDescriptors = new Gun.GunDescriptor[0];
		if (NetworkedPlayer.myPlayer != null)
		{
			clothingDescriptors = NetworkedPlayer.myPlayer.ClothingDescriptors();
			gunDescriptors = NetworkedPlayer.myPlayer.GunDescriptors();
			if (!NetworkedPlayer.myPlayer.hasSpawned)
			{
				neverSpawned = true;
			}
		}
		else
		{
			if (NetworkedPlayer.myClothingDescriptors != null)
			{
				clothingDescriptors = NetworkedPlayer.myClothingDescriptors;
			}
			if (NetworkedPlayer.myGunDescriptors != null)
			{
				gunDescriptors = NetworkedPlayer.myGunDescriptors;
			}
		}
		int kills = 0;
		ScoreboardEntry myScore;
		if (MatchManager.Instance().MyScore(out myScore))
		{
			kills = myScore.kills;
		}
		// Each slot adds 30 to the maximum, even empty ones. Common adds 10, uncommon 20, rare 30,
		// and any other rarity 0. Example: common and rare clothing plus an uncommon gun gives 60
		// of 90, shown as 67% because CeilToInt rounds 66.7 up.
		int gearScore = 0;
		int maxGearScore = 0;
		for (int i = 0; i < clothingDescriptors.Length; i++)
		{
			Clothing.ClothingComboDescriptor clothingComboDescriptor = clothingDescriptors[i];
			if (clothingComboDescriptor != null)
			{
				switch (clothingComboDescriptor.rarity)
				{
				case Rarity.UNCOMMON:
					gearScore += 20;
					break;
				case Rarity.COMMON:
					gearScore += 10;
					break;
				case Rarity.RARE:
					gearScore += 30;
					break;
				}
			}
			maxGearScore += 30;
		}
		foreach (Gun.GunDescriptor gunDescriptor in gunDescriptors)
		{
			if (gunDescriptor != null)
			{
				switch (gunDescriptor.rarity)
				{
				case Rarity.UNCOMMON:
					gearScore += 20;
					break;
				case Rarity.COMMON:
					gearScore += 10;
					break;
				case Rarity.RARE:
					gearScore += 30;
					break;
				}
				if (gunDescriptor.type == Gun.GunType.GRENADE)
				{
					// A grenade loses 10, so a common grenade adds nothing toward the maximum it
					// raised by 30.
					gearScore -= 10;
				}
			}
			maxGearScore += 30;
		}
		rankValueText.text = string.Format("{0}/{1}", rank.ToString(), outOf.ToString());
		if (NetworkManagerWiz.IsInOfflineMode())
		{
			switch (GameController.difficulty)
			{
			case Difficulty.EASY:
				killsLabelText.text = string.Format("<color=#9FB7CDFF>{0}</color> {1}", Localizer.String("gr_164", true), Localizer.String("gr_79", false));
				break;
			case Difficulty.MEDIUM:
				killsLabelText.text = string.Format("<color=#9FB7CDFF>{0}</color> {1}", Localizer.String("gr_165", true), Localizer.String("gr_79", false));
				break;
			case Difficulty.HARD:
				killsLabelText.text = string.Format("<color=#9FB7CDFF>{0}</color> {1}", Localizer.String("gr_166", true), Localizer.String("gr_79", false));
				break;
			case Difficulty.PRO:
				killsLabelText.text = string.Format("<color=#9FB7CDFF>{0}</color> {1}", Localizer.String("gr_167", true), Localizer.String("gr_79", false));
				break;
			}
		}
		else
		{
			killsLabelText.text = Localizer.String("gr_79", false);
		}
		if (neverSpawned)
		{
			killCountValueText.text = "--";
			gearValueText.text = "--";
		}
		else
		{
			killCountValueText.text = string.Format("{0}", kills.ToString());
			gearValueText.text = string.Format("{0}%", Mathf.CeilToInt((float)gearScore / maxGearScore * 100f));
		}
		donePopulate = true;
		// Ids of the outfit selected for the character, with empty slots skipped; these go to the
		// snapshots.
		string hatClothingId = Clothing.SelectedClothingId(Clothing.Type.HAT);
		string maskClothingId = Clothing.SelectedClothingId(Clothing.Type.MASK);
		string shirtClothingId = Clothing.SelectedClothingId(Clothing.Type.SHIRT);
		string pantsClothingId = Clothing.SelectedClothingId(Clothing.Type.PANTS);
		string shoesClothingId = Clothing.SelectedClothingId(Clothing.Type.SHOES);
		List<string> baseClothingIds = new List<string>();
		if (!string.IsNullOrEmpty(hatClothingId))
		{
			baseClothingIds.Add(hatClothingId);
		}
		if (!string.IsNullOrEmpty(maskClothingId))
		{
			baseClothingIds.Add(maskClothingId);
		}
		if (!string.IsNullOrEmpty(shirtClothingId))
		{
			baseClothingIds.Add(shirtClothingId);
		}
		if (!string.IsNullOrEmpty(pantsClothingId))
		{
			baseClothingIds.Add(pantsClothingId);
		}
		if (!string.IsNullOrEmpty(shoesClothingId))
		{
			baseClothingIds.Add(shoesClothingId);
		}
		// Weight of the kill term: 100 online and on offline MEDIUM, 50 on EASY, 150 on HARD, 200
		// on PRO, and 0 when the player never spawned.
		float maxKillPoints = 100f;
		if (NetworkManagerWiz.IsInOfflineMode())
		{
			switch (GameController.difficulty)
			{
			case Difficulty.HARD:
				maxKillPoints = 150f;
				break;
			case Difficulty.EASY:
				maxKillPoints = 50f;
				break;
			case Difficulty.PRO:
				maxKillPoints = 200f;
				break;
			}
		}
		if (neverSpawned)
		{
			maxKillPoints = 0f;
		}
		// Rank term: InverseLerp(outOf, 1, rank) is 1 for first place and 0 for last. Kills are
		// measured against outOf - 1, clamped to 1. Gear is worth up to 50. Example online: rank 2
		// of 5, 2 kills, gear 60/90 gives 100*0.75 + 100*0.5 + 50*0.667 = 158.3, rounded to 158.
		int score = Mathf.RoundToInt(100f * Mathf.InverseLerp(outOf, 1f, rank) + maxKillPoints * Mathf.InverseLerp(0f, outOf - 1f, kills) + 50f * Mathf.InverseLerp(0f, maxGearScore, gearScore));
		// Clamped to 5..250, then forced to 0 below if the player never spawned.
		if (score < 5)
		{
			score = 5;
		}
		else if (score > 250)
		{
			score = 250;
		}
		if (neverSpawned)
		{
			score = 0;
		}
		if (neverSpawned)
		{
			coinsCollected = 0;
			scoreValueText.text = string.Format("{0}: {1}", Localizer.String("gr_179", true), "--");
			coinsValueText.text = coinsCollected.ToString();
			coinsCalcText.text = string.Format("{0}/{1} =", Localizer.String("gr_179", true), (10 - GameController.coinMultLevel).ToString());
		}
		else
		{
			// Integer division, so the remainder is lost. Example: 158 / (10 - 0) = 15 coins; with
			// coinMultLevel 2, 158 / 8 = 19.
			coinsCollected = score / (10 - GameController.coinMultLevel);
			scoreValueText.text = string.Format("{0}: {1}", Localizer.String("gr_179", true), score.ToString());
			coinsValueText.text = coinsCollected.ToString();
			coinsCalcText.text = string.Format("{0}/{1} =", Localizer.String("gr_179", true), (10 - GameController.coinMultLevel).ToString());
			if (NetworkManagerWiz.IsInOfflineMode())
			{
				// Offline wins need first place with at least one other participant.
				if (rank == 1 && outOf > 1)
				{
					switch (GameController.difficulty)
					{
					case Difficulty.EASY:
						GameController.playerStats.offlineEasyWins++;
						break;
					case Difficulty.MEDIUM:
						GameController.playerStats.offlineMediumWins++;
						break;
					case Difficulty.HARD:
						GameController.playerStats.offlineHardWins++;
						break;
					case Difficulty.PRO:
						GameController.playerStats.offlineProWins++;
						break;
					}
				}
				GameController.playerStats.offlineKills += kills;
				GameController.playerStats.offlineMatches++;
			}
			else
			{
				// Online podium finishes count only with three or more participants.
				if (outOf >= 3)
				{
					switch (rank)
					{
					case 1:
						GameController.playerStats.onlineFirstPlaces++;
						break;
					case 2:
						GameController.playerStats.onlineSecondPlaces++;
						break;
					case 3:
						GameController.playerStats.onlineThirdPlaces++;
						break;
					}
				}
				GameController.playerStats.onlineKills += kills;
				GameController.playerStats.onlineMatches++;
			}
			// Stats are persisted only for players who spawned.
			string playerStatsJson = JsonUtility.ToJson(GameController.playerStats);
			if (!string.IsNullOrEmpty(playerStatsJson))
			{
				PlayerPrefs.SetString("playerStats", playerStatsJson);
				PlayerPrefs.Save();
			}
		}
		// Win missions progress on any first place among more than one participant, whether or not
		// the player spawned.
		if (rank == 1 && outOf > 1)
		{
			if (!NetworkManagerWiz.IsInOfflineMode())
			{
				MissionsManager.Instance().ProgressMissions(MissionGoal.WIN_ONLINE, 1);
			}
			else
			{
				switch (GameController.difficulty)
				{
				case Difficulty.EASY:
					MissionsManager.Instance().ProgressMissions(MissionGoal.WIN_EASY, 1);
					break;
				case Difficulty.MEDIUM:
					MissionsManager.Instance().ProgressMissions(MissionGoal.WIN_MEDIUM, 1);
					break;
				case Difficulty.HARD:
					MissionsManager.Instance().ProgressMissions(MissionGoal.WIN_HARD, 1);
					break;
				case Difficulty.PRO:
					MissionsManager.Instance().ProgressMissions(MissionGoal.WIN_PRO, 1);
					break;
				}
			}
		}
		MissionsManager.Instance().ProgressMissions(MissionGoal.GEAR_SCORE, gearScore);
		MissionsManager.Instance().ProgressMissions(MissionGoal.XP, score);
		// highScore is a running total of every match score, not a single best; the total is what
		// gets reported.
		int highScore = PlayerPrefs.GetInt("highScore", 0) + score;
		PlayerPrefs.SetInt("highScore", highScore);
		LeaderboardManager.ReportScore(highScore);
		// A lower rank is better. Snapshot info is saved when this rank ties or beats the stored
		// best, or when no best (<= 0) is stored.
		if (rank <= HighScoreSnapshot.highestRank || HighScoreSnapshot.highestRank <= 0)
		{
			HighScoreSnapshot.Instance().SaveInfo(Head.SelectedHeadId(), baseClothingIds.ToArray(), clothingDescriptors, gunDescriptors, neverSpawned ? 0 : rank);
		}
		// The snapshot images are rendered 3 seconds later through the coroutine below.
		StartCoroutine(WaitThenMakeSnapshot(3f, Head.SelectedHeadId(), baseClothingIds.ToArray(), clothingDescriptors, gunDescriptors, (!neverSpawned) ? rank : 0));
		placement = ((!neverSpawned) ? rank : 0);
		// Shows the current XP target. It is replaced with the unlocked trophy's target when
		// SubmitXP reports an unlock.
		trophyKills.text = TrophiesManager.Instance().GetCurrentTargetXP().ToString();
		if (TrophiesManager.Instance().SubmitXP(score))
		{
			trophyKills.text = TrophiesManager.Instance().GetTargetXP(TrophiesManager.trophyUnlocked).ToString();
			newTrophy = true;
			// The title and band arrays must be at least as long as trophies, or indexing throws.
			for (int j = 0; j < trophies.Length; j++)
			{
				trophies[j].SetActive(j == TrophiesManager.trophyUnlocked);
				trophyTitles[j].SetActive(j == TrophiesManager.trophyUnlocked);
				topBands[j].SetActive(j == TrophiesManager.trophyUnlocked);
				midBands[j].SetActive(j == TrophiesManager.trophyUnlocked);
				bottomBands[j].SetActive(j == TrophiesManager.trophyUnlocked);
			}
		}
	}

	private IEnumerator WaitThenMakeSnapshot(float waitTime, string headId, string[] baseClothingIds, Clothing.ClothingComboDescriptor[] clothingDescriptors, Gun.GunDescriptor[] gunDescriptors, int rank)
	{
		yield return new WaitForSeconds(waitTime);
		HighScoreSnapshot.Instance().MakeSnapshot(headId, baseClothingIds, clothingDescriptors, gunDescriptors, rank);
		ShareSnapshot.Instance().MakeSnapshot(headId, baseClothingIds, clothingDescriptors, gunDescriptors, rank);
	}

	/// <summary>
	/// Play-again buttons are re-enabled each time the screen opens. If a trophy was just unlocked,
	/// only the trophy animation starts here, and results and coins are not handled in this branch.
	/// Clearing newTrophy stops a reopen from replaying it.
	/// </summary>
	public override void OpenMenu()
	{
		Debug.LogError("----OpenMenu----");
		base.OpenMenu();
		foreach (Button button in playAgainButtons)
		{
			if (button != null)
			{
				button.enabled = true;
			}
		}
		pictureButton.gameObject.SetActive(false);
		if (newTrophy)
		{
			dmAnimator.SetTrigger("GetTrophy");
			SoundManager.PlaySound2D(GameSound.Menu_TrophyAward);
			newTrophy = false;
		}
		else
		{
			dmAnimator.SetTrigger("NoTrophy");
			DoResultsMenu();
			ResultsSound();
		}
		CurrencyUI.Instance().Show();
	}

	public void ResultsSound()
	{
		if (placement == 1)
		{
			SoundManager.PlaySound2D(GameSound.Menu_Results_First);
			confettii.Play();
		}
		else
		{
			SoundManager.PlaySound2D(GameSound.Menu_Results_Regular);
		}
	}

	public void DoResultsMenu()
	{
		Debug.LogError("----DoResultsMenu----");
		JoinGamePromptController.Instance().SwitchDisplayMode(JoinGamePromptController.DisplayMode.DEATH);
		GameController.IncrementMatchRun();
		localMatchesRun++;
		// Taken before the payout, as the current balance plus this match's coins; the offer
		// choice below uses it.
		int coinsAfterMatch = GameController.numCoins + coinsCollected;
		GiveCollectedCoins();
		// All offer buttons are hidden first so at most one branch below turns its button back on.
		continueButtons.SetActive(true);
		singleHomeButton.SetActive(false);
		noAdsButton.SetActive(false);
		rewardedAdButton.SetActive(false);
		freeCoinsButton.SetActive(false);
		lootBoxButton.SetActive(false);
		if ((localMatchesRun + 2) % 3 == 0)
		{
			doRewardedVid = true;
		}
		// Shown after the first match while ads are on; the branches below hide it again when
		// another offer takes its place.
		if (AdController.noAds == 0 && GameController.matchesRun > 1)
		{
			noAdsButton.SetActive(true);
			if (WizTimer.Instance().SpecialOfferAvailable())
			{
				noAdsSpecialOffer.gameObject.SetActive(true);
			}
			else
			{
				noAdsSpecialOffer.gameObject.SetActive(false);
			}
		}
		// The first match and every tenth offer free coins. On the first match with 40 or more
		// coins, the continue buttons are hidden and the method returns early; OfferLootCrate
		// later shows a home button.
		if (GameController.matchesRun == 1 || GameController.matchesRun % 10 == 0)
		{
			noAdsButton.SetActive(false);
			freeCoinsButton.SetActive(true);
			if (GameController.matchesRun == 1 && coinsAfterMatch >= 40)
			{
				continueButtons.SetActive(false);
				return;
			}
		}
		else if (coinsAfterMatch >= 100)
		{
			noAdsButton.SetActive(false);
			lootBoxButton.SetActive(true);
			return;
		}
		else if (doRewardedVid)
		{
			noAdsButton.SetActive(false);
			rewardedAdButton.SetActive(true);
			AdController.vidOffered = true;
			doRewardedVid = false;
		}
		// Banner request through an Android Java class; reached in every branch that does not
		// return early.
		new AndroidJavaClass("com.norlelix.game.mi.MiAdManager").CallStatic("DisplayBanner");
	}

	/// <summary>
	/// Reward for a finished rewarded video: 20 coins. The loot box is offered if the balance plus
	/// 20 reaches 100.
	/// </summary>
	public void FinishedRewardedVideo()
	{
		Debug.LogError("----MenuMatchOverMP_FinishedRewardedVideo----");
		rewardedAdButton.SetActive(false);
		GiveRewardedCoins(20);
		ConfirmationWindow.Instance().Open(Localizer.String("gr_77", false, "20"));
		getCoinsText.text = "+" + 20;
		dmAnimator.SetTrigger("GetCoins");
		if (GameController.numCoins + 20 >= 100)
		{
			StartCoroutine(OfferLootCrate());
		}
	}

	public void ShowPictureButton()
	{
		pictureButton.gameObject.SetActive(true);
		pictureButton.Play("pictureButton_appear");
	}

	/// <summary>
	/// Clearing donePopulate lets the next match's Populate run. An empty name joins a random room
	/// in FillRoom mode instead of a named one.
	/// </summary>
	public void PlayAgain(string name, bool friendGame = false)
	{
		Debug.LogError("----PlayAgain----");
		donePopulate = false;
		dmAnimator.SetTrigger("static");
		MatchManager.Instance().CleanUp();
		SoundManager.PlaySound2D(GameSound.Menu_TitleSound);
		if (!string.IsNullOrEmpty(name))
		{
			NetworkManagerWiz.Instance().JoinGame(name, false, friendGame, null);
		}
		else
		{
			NetworkManagerWiz.Instance().JoinRandomGame(false, MatchmakingMode.FillRoom);
		}
	}

	public void OpenPrizeCrate()
	{
		Debug.LogError("----OpenPrizeCrate----");
		prizePanel.OpenPrizeCrate();
		dmAnimator.SetTrigger("static");
		StartCoroutine(CheckNumCoinStatus());
	}

	/// <summary>
	/// Six seconds after a crate is opened, the loot box button is hidden if the balance fell below
	/// 100.
	/// </summary>
	private IEnumerator CheckNumCoinStatus()
	{
		yield return new WaitForSeconds(6f);
		if (GameController.numCoins < 100)
		{
			lootBoxButton.SetActive(false);
		}
	}

	public void FreeCoinsPressed()
	{
		Debug.LogError("----GameOver_FreeCoinsPressed----");
		freeCoinsButton.SetActive(false);
		int numPrizesGiven = PlayerPrefs.GetInt("numPrizesGiven", 0);
		// The reward drops by 10 per earlier prize and stops at 20: 60, 50, 40, 30, then 20 from
		// the fifth press onward.
		int coins = 60 - 10 * Mathf.Min(4, numPrizesGiven);
		GiveRewardedCoins(coins);
		getCoinsText.text = "+" + coins;
		PlayerPrefs.SetInt("numPrizesGiven", numPrizesGiven + 1);
		dmAnimator.SetTrigger("GetCoins");
		if (GameController.numCoins + coins >= 100)
		{
			StartCoroutine(OfferLootCrate());
		}
		new AndroidJavaClass("com.norlelix.game.mi.MiAdManager").CallStatic("DisplayInsert");
	}

	/// <summary>
	/// Reveals the loot box 1.8 seconds after coins are given. On the first match it waits 6 more
	/// seconds before showing the single home button.
	/// </summary>
	private IEnumerator OfferLootCrate()
	{
		yield return new WaitForSeconds(1.8f);
		lootBoxButton.SetActive(true);
		if (GameController.matchesRun == 1)
		{
			yield return new WaitForSeconds(6f);
			singleHomeButton.SetActive(true);
		}
	}

	public void WatchAdPressed()
	{
		Debug.LogError("----MenuMatchOverMP_WatchAdPressed----");
		AdController.Instance().ShowRewardedVideoAd(AdController.RewardID.COINS_20);
	}

	public void TrophyPrizeAccepted()
	{
		Debug.LogError("----TrophyPrizeAccepted----");
		dmAnimator.SetTrigger("Dismiss");
		// Accepting a trophy prize dismisses the trophy animation and grants 5 gems.
		CurrencyUI.Instance().GiveRewardedGems(5, 1);
	}

	public void ClearDonePopulate()
	{
		donePopulate = false;
	}
}

/*
 * Drives the menu screens as a player would: each test boots a host, sends taps, keys, slider
 * moves or tilts as host commands, runs a couple of frames, then checks the text of the host's
 * state command and fields on GameMain and its GuiMain. The Tap and Do helpers fail the test at
 * once when a command answers with anything but an empty string, which is how a missing or
 * inactive button is caught. Tests that need saved data boot into a fresh data folder and boot
 * into it again to read back what was stored. Most tests end by requiring Engine.exceptions to be
 * empty.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// J4-J12, the menu screens, driven through the host as a player does (taps, frames, state), and the rules they rest on.
[Collection("engine")]
public class MenuTests
{
	/// <summary>
	/// Tests that reassign this field to a host booted on their own data folder still reach the new
	/// GameMain and GuiMain, since the properties below always read the current host.
	/// </summary>
	GameHost host = TestHost.Boot();
	GameMain gm { get { return host.Main; } }
	GuiMain gui { get { return gm.GetComponent<GuiMain>(); } }

	// Taps each named button (it must be active), running two frames after each; returns the state.
	string Tap(params string[] names)
	{
		foreach (string name in names)
		{
			// A non-empty answer fails the test at this button, so later names in the list are
			// never tapped.
			Assert.Equal("", host.Do("click " + name));
			// Two frames let the click handlers run and panels switch before the next tap or the
			// state read.
			host.Frames(2);
		}
		return host.Do("state");
	}

	/// <summary>
	/// Same contract as Tap, for any host command such as a key, slide or tilt.
	/// </summary>
	string Do(string command)
	{
		Assert.Equal("", host.Do(command));
		host.Frames(2);
		return host.Do("state");
	}

	/// <summary>
	/// True only while an active object of that name exists, since GameObject.Find skips inactive
	/// objects.
	/// </summary>
	static bool Shown(string name) { return GameObject.Find(name) != null; }

	// Play, Haulage, Next: the level selector.
	string ToLevelSelector() { return Tap("PlayButton", "HaulageButton", "NextButton"); }

	[Fact]
	public void J4_ScreensWalkTheStackWithBackAndEscape()
	{
		// A fresh boot starts on the main menu (state 2) in practice mode 2 with 5,000 coins,
		// tractor 0, level 1 and 120 fuel; Play moves to the mode selector, state 5.
		Assert.Contains("GameState 5, GameMode 2, coins 5000, car 0, level 1, fuel 120\npanels: ModeSelector\n", Tap("PlayButton"));
		Assert.Contains("GameState 2", Tap("BackButton"));
		Assert.Contains("panels: GarageMenu\n", Tap("GarageButton"));
		// The garage turns on its own camera and scene object, and Escape must turn the camera off
		// again.
		Assert.True(gm.MH.GarageCam.activeSelf && gm.MH.Garage.activeSelf);
		Assert.Contains("panels: MainMenu\n", Do("key Escape"));
		Assert.False(gm.MH.GarageCam.activeSelf);
		// Options is state 3, credits 11 and the coin shop 4; each is left either with its Back
		// button or with Escape.
		Assert.Contains("GameState 3", Tap("OptionsButton"));
		Assert.Contains("panels: Options\n", host.Do("state"));
		Assert.Contains("panels: MainMenu\n", Tap("BackButton"));
		Assert.Contains("GameState 11", Tap("CreditsButton"));
		Assert.Contains("panels: Credits\n", host.Do("state"));
		Assert.Contains("panels: MainMenu\n", Do("key Escape"));
		Assert.Contains("GameState 4", Tap("ShopButton"));
		Assert.Contains("panels: Coinshop\n", host.Do("state"));
		Assert.Contains("panels: MainMenu\n", Tap("BackButton"));

		// Four deep: main menu, mode selector, garage, coin shop (the garage's buy coins); then back down.
		Tap("PlayButton", "NextButton", "NextCarButton", "BuyButton", "BuyCoinsButton");
		// The state stack holds main menu 2, mode selector 5, garage 0 and coin shop 4 in push
		// order, so each Back or Escape below pops one level.
		Assert.Equal(new[] { 2, 5, 0, 4 }, new[] { gui.stateManager[0], gui.stateManager[1], gui.stateManager[2], gui.stateManager[3] });
		Assert.Contains("panels: GarageMenu\n", Tap("BackButton"));
		Assert.Contains("panels: ModeSelector\n", Do("key Escape"));
		Assert.Contains("panels: MainMenu\n", Do("key Escape"));
		// Index 0 means only the main menu is left; Escape there asks the application to quit
		// instead of popping.
		Assert.Equal(0, gui.stateIndex);
		Assert.False(Application.QuitRequested);
		Do("key Escape");
		Assert.True(Application.QuitRequested);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void J5_CreditsScrollUpAndJumpBack()
	{
		// The grid starts at y 0.2 and sits at 10.2 after 60 more frames, so it climbs 10 units
		// per 60 frames here.
		Assert.Contains("credits: grid at y 0.2\n", Tap("CreditsButton"));
		host.Frames(60);
		Assert.Contains("credits: grid at y 10.2\n", host.Do("state"));
		CreditListHelper credits = gm.MH.Credits.GetComponent<CreditListHelper>();
		// Lowering the top to 20 brings the jump back inside the next 90 frames: from 10.2 the
		// grid passes 20 after about 59 frames.
		credits.maxy = 20;
		float highest = 0;
		for (int i = 0; i < 90; i++)
		{
			host.Frames(1);
			// The highest y is tracked frame by frame, because by the end of the loop the grid has
			// already jumped back.
			highest = Mathf.Max(highest, credits.grid.transform.localPosition.y);
		}
		Assert.True(highest >= 19.8f);
		// After the jump the grid restarts low and climbs for about 31 frames more, so it ends
		// between 0 and 10.
		Assert.InRange(credits.grid.transform.localPosition.y, 0f, 10f);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void J6_OptionsShowReadBackApplyAndSave()
	{
		// A fresh folder starts from the defaults, and the second boot on it reads back only what
		// this test saved.
		string folder = TestHost.NewDataFolder();
		host = TestHost.Boot(folder);
		string state = Tap("OptionsButton");
		// Sliders show percent, so 0.8 reads as 80, while the audio volumes take the slider value
		// directly.
		Assert.Contains("options: music 80, effects 20, HQ terrain True, tilt steering False, sensitivity 1; volumes: music 0.8, effects 0.2", state);
		OptionsHelper options = gm.MH.Options.GetComponent<OptionsHelper>();
		Assert.Equal(0.8f, options.MusicSlider.sliderValue);
		Assert.True(options.HQ.isChecked);
		// With HQ terrain on the background image stays off; turning HQ off below enables it.
		Assert.False(options.hqBackGround.enabled);
		// The sensitivity slider and its label stay hidden until tilt steering is switched on.
		Assert.False(Shown("SensitivitySlider"));
		Assert.DoesNotContain("SensitivityLabel", state);

		Do("click TiltCheckbox");
		Do("click HQCheckbox");
		Do("slide MusicSlider 0.35");
		Do("slide EffectsSlider 0.5");
		// The state line gives each slider in both its percent and its volume form.
		state = Do("slide SensitivitySlider 0.25");
		Assert.Contains("options: music 35, effects 50, HQ terrain False, tilt steering True, sensitivity 0.25; volumes: music 0.35, effects 0.5", state);
		Assert.Contains("SensitivityLabel=Tilt sensitivity", state);
		Assert.True(options.hqBackGround.enabled);
		// The effects slider also sets the button sound's volume.
		Assert.Equal(0.5f, GameObject.Find("buttonSound").audio.volume);
		// A tilt of 0.4 on x fills the left sensitivity gauge and leaves the right one empty
		// within 60 frames.
		Do("tilt 0.4 0 0");
		host.Frames(60);
		Assert.True(options.SensySpriteLeft.fillAmount > 0 && options.SensySpriteRight.fillAmount == 0);
		Tap("BackButton");

		// A second boot on the same folder shows the options were saved: music volume and both
		// checkboxes come back as they were left.
		host = TestHost.Boot(folder);
		Assert.Equal(0.35f, GameObject.Find("MainMusic").audio.volume, 3);
		Assert.Contains("options: music 35, effects 50, HQ terrain False, tilt steering True, sensitivity 0.25", Tap("OptionsButton"));
		Assert.Equal(0.35f, gm.MH.Options.GetComponent<OptionsHelper>().MusicSlider.sliderValue, 3);
		Assert.False(gm.MH.Options.GetComponent<OptionsHelper>().HQ.isChecked);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void J7_EachCoinPackAsksBillingForItsProductAndIsAnsweredUnpaid()
	{
		// Each purchase failure is captured; the third space-separated word of its message is the
		// product id that was asked for.
		List<string> failures = new List<string>();
		GoogleIABManager.purchaseFailedEvent += failures.Add;
		Tap("ShopButton");
		// BuyButton01 to BuyButton06 are the six coin packs, tapped in order.
		for (int i = 1; i <= 6; i++) Tap("BuyButton0" + i);
		Assert.Equal(new[] { "farm_coins_a", "farm_coins_b", "farm2_coins_c", "farm_coins_d", "farm_coins_e", "farm_coins_f" },
			failures.ConvertAll(f => f.Split(' ')[2]));
		// A failed purchase leaves coins, state and the paid flag unchanged.
		Assert.Contains("GameState 4, GameMode 2, coins 5000", host.Do("state"));
		Assert.False(gm.bCoinBuyed);
	}

	[Fact]
	public void J7_ACompletedPurchaseAwardsItsCoinsAndRemovesTheBannerARefundTakesThemBack()
	{
		string folder = TestHost.NewDataFolder();
		host = TestHost.Boot(folder);
		Tap("ShopButton");
		// Completing a purchased order for this pack marks the player as paid and turns the banner
		// off at once; the coin count follows in the next frames.
		GoogleIABManager.StandInCompletePurchase(new GooglePurchase { productId = "farm2_coins_c", purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
		Assert.True(gm.bCoinBuyed);
		Assert.False(gm.enableBanner);
		host.Frames(2);
		// The 5,000 start becomes 125,000, and the label shows it with a thousands separator.
		Assert.Contains("coins 125000", host.Do("state"));
		Assert.Contains("CoinNum=125,000", host.Do("state"));

		// After a reboot the coins and the paid flag come back from the folder.
		host = TestHost.Boot(folder);
		Assert.Equal(125000, gm.CoinNum);
		Assert.True(gm.bCoinBuyed);
		Assert.False(gm.enableBanner);
		// A refund of the same product takes the balance back to 5,000, clears the paid flag and
		// re-enables the banner, and the lower balance is saved as well.
		GoogleIABManager.StandInCompletePurchase(new GooglePurchase { productId = "farm2_coins_c", purchaseState = GooglePurchase.GooglePurchaseState.Refunded });
		Assert.Equal(5000, gm.CoinNum);
		Assert.False(gm.bCoinBuyed);
		Assert.True(gm.enableBanner);
		Assert.Equal(5000, TestHost.Boot(folder).Main.CoinNum);
	}

	[Fact]
	public void J8_ModeSelectionLeadsToTheGarageOrTheLevelSelector()
	{
		// Practice (mode 2) is the default when the selector opens, with its picture highlighted.
		string state = Tap("PlayButton");
		Assert.Contains("GameMode 2", state);
		Assert.Contains("LabelHaulage=Haulage | Labelpractice=Practice | LabelAlso=Drive freely", state);
		Assert.True(Shown("PracticeSelectPic") && Shown("HaulageNormalPic") && !Shown("HaulageSelectPic"));
		state = Tap("HaulageButton");
		// Haulage switches the mode to 1 and the description label to the haulage text.
		Assert.Contains("GameMode 1", state);
		Assert.Contains("LabelAlso=Hook up trailers", state);
		Assert.True(Shown("HaulageSelectPic") && !Shown("PracticeSelectPic"));
		// Next in haulage opens the level selector, state 6.
		Assert.Contains("GameState 6, GameMode 1", Tap("NextButton"));
		Assert.Contains("panels: LevelSelector\n", host.Do("state"));
		Assert.Contains("panels: ModeSelector\n", Tap("BackButton"));
		Assert.Contains("panels: Coinshop\n", Tap("ShopButton"));
		Assert.Contains("panels: ModeSelector\n", Tap("BackButton"));
		// Next in practice skips the level selector and goes to the garage, state 0, keeping mode
		// 2.
		Assert.Contains("GameState 0, GameMode 2", Tap("PracticeButton", "NextButton"));
		Assert.True(Shown("NextButton"));
		Assert.Contains("panels: ModeSelector\n", Tap("BackButton"));
		Assert.Contains("panels: MainMenu\n", Tap("BackButton"));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void J9_LevelButtonsShowLockSelectionAndStarsAndUnlockForCoins()
	{
		// One star on level 1 is not enough to open level 2, so it stays locked.
		gm.LevelHaulage[0].SetStarNum(1);
		string state = ToLevelSelector();
		// The chosen level carries the Sel suffix; locked levels show the BgLocked background.
		Assert.Contains("levels: Level1 Bg01Sel, Level2 BgLocked, Level3 BgLocked", state);
		Assert.Contains("LowerMessage=Hook up trailers", state);

		state = Tap("Level2");
		// A locked level opens the unlock offer at 10,000 coins and hides the level list.
		Assert.Contains("MessageNormal=Unlock this level for 10,000 farm coins? | LevelNumber=2", state);
		Assert.DoesNotContain("levels:", state);
		Assert.False(Shown("BuyCoinsButton"));
		state = Tap("BuyButton");
		// With 5,000 coins the buy fails, no coins move, and the dialog swaps Buy for Buy coins.
		Assert.Contains("MessageOps=Not enough farm coins", state);
		Assert.Contains("coins 5000", state);
		Assert.True(Shown("BuyCoinsButton") && !Shown("BuyButton"));
		Assert.Contains("GameState 4", Tap("BuyCoinsButton"));
		// Coming back from the coin shop lands on the level selector with level 2 highlighted but
		// still locked.
		Assert.Contains("levels: Level1 Bg01, Level2 BgLockedSel", Tap("BackButton"));

		gm.CoinNum = 25000;
		// 25,000 minus 10,000 leaves 15,000; the bought level becomes the current one, and level 3
		// stays locked.
		state = Tap("Level2", "BuyButton");
		Assert.Contains("coins 15000, car 0, level 2", state);
		Assert.Contains("levels: Level1 Bg01, Level2 Bg0Sel, Level3 BgLocked", state);
		Assert.Contains("panels: ModeSelector\n", Tap("BackButton"));
		Assert.Contains("panels: LevelSelector\n", Tap("NextButton"));
		Assert.Contains("level 1", Tap("Level1"));

		state = Tap("UnlockAllButton");
		// Unlock all is priced at 10,000 for each of the 28 levels still locked out of 30.
		Assert.Contains("MessageNormal=Would you like to unlock and play all of the levels included in the package now ?\n 280,000 FARM COINS", state);
		// 15,000 falls short, and Later then closes the offer with level 1 still chosen.
		Assert.Contains("MessageOps=Not enough farm coins", Tap("BuyButton"));
		Assert.Contains("levels: Level1 Bg01Sel", Tap("LaterButton"));

		Assert.Contains("panels: Coinshop\n", Tap("ShopButton"));
		// From the level selector, Next opens the garage in haulage mode.
		Assert.Contains("GameState 0, GameMode 1", Tap("BackButton", "NextButton"));
		Assert.Contains("panels: LevelSelector\n", Tap("BackButton"));
		Assert.Contains("panels: ModeSelector\n", Tap("BackButton"));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void LevelChoiceNeedsTheLevelBeforeUnlockedTwoStarsMakeTheNextFreeOneCosts10000AllTheLockedSum()
	{
		ToLevelSelector();
		// Level 3 is refused while level 2 is locked: level 1 stays current and level 3 is not
		// marked selected.
		Assert.Contains("level 1", Tap("Level3"));
		Assert.False(gm.LevelHaulage[2].bSelected);
		Assert.Contains("levels: Level1 Bg0, Level2 BgLocked, Level3 BgLocked", host.Do("state"));

		// Two stars on level 1 make level 2 playable at no charge, though isUnlocked stays false,
		// and level 3 can then be chosen.
		gm.LevelHaulage[0].SetStarNum(2);
		string state = Tap("Level2");
		Assert.Contains("coins 5000, car 0, level 2", state);
		Assert.False(gm.LevelHaulage[1].isUnlocked());
		Assert.Contains("levels: Level1 Bg0", state);
		Assert.Contains("level 2", Tap("Level3"));

		// With the stars cleared, level 2 has to be bought: 500,000 minus 10,000 leaves 490,000,
		// and CurrentHaulageLevel holds 1 for the second level.
		gm.LevelHaulage[0].iStarNum = 0;
		gm.CoinNum = 500000;
		Tap("Level2", "BuyButton");
		Assert.Equal(490000, gm.CoinNum);
		Assert.True(gm.LevelHaulage[1].isUnlocked());
		Assert.Equal(1, gm.CurrentHaulageLevel);

		// With level 2 now unlocked, the 28 levels still locked cost 280,000; buying leaves
		// 210,000 and hides the unlock-all button.
		Assert.Contains("280,000 FARM COINS", Tap("UnlockAllButton"));
		state = Tap("BuyButton");
		Assert.Contains("coins 210000", state);
		Assert.True(gm.LevelHaulage.TrueForAll(l => l.isUnlocked()));
		Assert.False(Shown("UnlockAllButton"));
		Assert.Contains("Level30 Bg0\n", state);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void J10_UnlimitedFuelOffersSellFor50000CoinsOrAskForCoins()
	{
		// The fuel offer opens over the main menu at 50,000 coins and hides Play.
		string state = Tap("UnlimitedFuelButton");
		Assert.Contains("MessageNormal=Unlimited fuel for 50,000 farm coins | TitleNormal=UNLIMITED FUEL", state);
		Assert.False(Shown("PlayButton"));
		// 5,000 is too few; Buy coins goes to the shop, whose Back returns to the main menu.
		Assert.Contains("MessageOps=Not enough farm coins | TitleOps=OOPS!", Tap("BuyButton"));
		Assert.Contains("GameState 4", Tap("BuyCoinsButton"));
		Assert.Contains("panels: MainMenu\n", Tap("BackButton"));
		Tap("UnlimitedFuelButton", "LaterButton");
		Assert.True(Shown("PlayButton") && !Shown("UnlimitedFuelPanel"));

		// The same offer also opens from the mode selector and hides the mode buttons.
		Tap("PlayButton", "UnlimitedFuelButton");
		Assert.False(Shown("HaulageButton") || Shown("LabelHaulage"));
		// Back while the offer is up keeps the mode selector state, and the offer still answers
		// Buy.
		Assert.Contains("GameState 5", Tap("BackButton"));
		Assert.Contains("MessageOps=Not enough farm coins", Tap("BuyButton"));
		Assert.Contains("GameState 4", Tap("BuyCoinsButton"));
		Assert.Contains("panels: ModeSelector\n", Tap("BackButton"));
		Assert.True(Shown("HaulageButton") && !Shown("UnlimitedFuelPanel"));

		gm.CoinNum = 60000;
		// With 60,000 coins the offer is bought from the level selector: 60,000 minus 50,000
		// leaves 10,000.
		Tap("HaulageButton", "NextButton", "UnlimitedFuelButton");
		Assert.Contains("panels: LevelSelector\n", Tap("BackButton"));
		state = Tap("BuyButton");
		Assert.Contains("coins 10000, car 0, level 1, fuel 120, unlimited fuel", state);
		Assert.True(gm.bUnlimitedFuel);
		// Once owned, the offer button stays hidden on the level selector, the mode selector and
		// the main menu.
		Assert.False(Shown("UnlimitedFuelButton") || Shown("UnlimitedFuelPanel"));
		Tap("BackButton");
		Assert.False(Shown("UnlimitedFuelButton"));
		Tap("BackButton");
		Assert.False(Shown("UnlimitedFuelButton"));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void J11_GarageBrowsesBuysAndStartsTheLevelInTheChosenTractor()
	{
		// The first tractor is owned from the start: no price, Next to play, and neither Buy nor
		// Previous.
		string state = Tap("PlayButton", "NextButton");
		Assert.Contains("TractorType=Traktor01_join | TractorSpeed=Speed: 30km/h | TractorPower=Power: 60 hp | TractorFuel=Fuel in tank: 120 | TractorPrice= --- ", state);
		Assert.True(Shown("NextButton") && !Shown("BuyButton") && !Shown("PrevCarButton"));
		state = Tap("NextCarButton");
		// The second tractor costs 15,000; while it is not owned, Buy takes Next's place.
		Assert.Contains("TractorType=Traktor02_join | TractorSpeed=Speed: 35km/h | TractorPower=Power: 80 hp | TractorFuel=Fuel in tank: 140 | TractorPrice=15,000", state);
		Assert.True(Shown("BuyButton") && !Shown("NextButton") && Shown("PrevCarButton"));
		Assert.Contains("TractorType=Traktor01_join", Tap("PrevCarButton"));
		Tap("NextCarButton");

		// 5,000 falls short, and the message turns the garage camera off.
		Assert.Contains("Message=Not enough farm coins for this tractor", Tap("BuyButton"));
		Assert.False(gm.MH.GarageCam.GetComponent<Camera>().enabled);
		// Tapping next car while the message is up leaves the second tractor shown.
		Assert.Contains("TractorType=Traktor02_join", Tap("NextCarButton"));
		Assert.DoesNotContain("Message=", Tap("LaterButton"));
		Assert.True(gm.MH.GarageCam.GetComponent<Camera>().enabled);

		// 20,000 minus 15,000 leaves 5,000; the tractor is recorded as bought and Next comes back.
		gm.CoinNum = 20000;
		state = Tap("BuyButton");
		Assert.Contains("coins 5000", state);
		Assert.Contains("TractorPrice= --- ", state);
		Assert.Equal(1, gm.buyedTractor[1]);
		Assert.True(Shown("NextButton"));

		// Next is clicked without Tap's two frames, so the start of loading is seen at once: state
		// 1, the bought tractor selected, and the menu scenes off.
		Assert.Equal("", host.Do("click NextButton"));
		Assert.Equal(1, gm.GameState);
		Assert.Equal(1, gm.SelectedCar);
		Assert.False(gm.bMainMenu);
		Assert.True(gm.MH.Loading.activeSelf && !gm.MH.GarageMenu.activeSelf && !gm.MH.Garage.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void J12_MoreCoinsOpensTapjoyOffersMoreGamesAndFacebookOpenTheirPages()
	{
		// More coins asks the offers plugin to show its offers, and here that ends in one failure
		// event.
		int offers = 0;
		TapjoyPlugin.showOffersFailed += () => offers++;
		Tap("MoreCoinsButton", "MoreGamesButton", "FacebookButton");
		Assert.Equal(1, offers);
		// More games and Facebook each open one page, in the order tapped, and the player stays on
		// the main menu.
		Assert.Equal(new[] { "https://games.example/developer?id=Sample+Studio", "https://social.example/SampleStudio" }, Application.OpenedUrls);
		Assert.Contains("GameState 2, GameMode 2, coins 5000", host.Do("state"));
	}

	[Fact]
	public void CoinsAreNeverSpentWhenThereAreTooFew()
	{
		// 9,999 is one coin below the cheapest price, 10,000 for a level, so every purchase below
		// must fail.
		gm.CoinNum = 9999;
		// Each purchase is tried where it is offered: fuel from the main menu and the mode
		// selector, the second tractor in the garage, level 2 and unlock all from the level
		// selector, then fuel again there.
		Tap("UnlimitedFuelButton", "BuyButton", "LaterButton");
		Tap("PlayButton", "UnlimitedFuelButton", "BuyButton", "LaterButton");
		Tap("NextButton", "NextCarButton", "BuyButton", "LaterButton", "BackButton");
		Tap("HaulageButton", "NextButton", "Level2", "BuyButton", "LaterButton", "UnlockAllButton");
		Assert.Contains("MessageOps=Not enough farm coins", Tap("BuyButton"));
		Tap("LaterButton");
		Tap("UnlimitedFuelButton", "BuyButton", "LaterButton");
		// Nothing was spent and nothing was granted.
		Assert.Equal(9999, gm.CoinNum);
		Assert.False(gm.bUnlimitedFuel);
		Assert.Equal(0, gm.buyedTractor[1]);
		Assert.False(gm.LevelHaulage[1].isUnlocked());
		Assert.Empty(Engine.exceptions);
	}
}

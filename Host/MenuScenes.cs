// The main menu's screens: inside each panel of MainMenuHelper, the objects its code looks up or holds in its fields,
// and a button for each handler a player taps (its UIButtonMessage names the function and the target the code expects).
// Offer windows, the garage's message window and each window's not-enough-coins variant start hidden.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Each panel builder takes its panel object from MainMenuHelper's fields, so MainMenu must
	/// create and assign those panels before this runs. The CoinNum label and buttonSound are
	/// placed at the root, outside every panel.
	/// </summary>
	static partial void MenuScreens(GameObject player, MainMenuHelper mh)
	{
		// Back from a level the scene's own Player destroys itself (GameMain.Awake): the buttons talk to the kept one.
		player = GameObject.Find("Player");
		Label("CoinNum", null);
		Obj("buttonSound", null, typeof(AudioSource));
		MainMenuPanel(player, mh.MainMenu);
		Credits(player, mh.Credits);
		Coinshop(player, mh.Coinshop);
		Garage(player, mh.GarageMenu);
		Options(player, mh.Options);
		ModeSelector(player, mh.ModeSelector);
		LevelSelector(player, mh.LevelSelector);
	}

	static void MainMenuPanel(GameObject player, GameObject panel)
	{
		// The menu buttons send to the Player. The unlimited-fuel button and its offer send to the
		// panel, where MainMenuPanelHelper is attached.
		MainMenuPanelHelper h = panel.AddComponent<MainMenuPanelHelper>();
		h.MainPanel = Obj("MainPanel", panel.transform);
		Transform t = h.MainPanel.transform;
		Button("PlayButton", t, player, "Button_OnPlay");
		Button("GarageButton", t, player, "Button_OnGarage");
		Button("OptionsButton", t, player, "Button_OnOptions");
		Button("CreditsButton", t, player, "Button_OnCredits");
		Button("ShopButton", t, player, "MainBuyCoin");
		Button("MoreCoinsButton", t, player, "GetMoreCoins");
		Button("MoreGamesButton", t, player, "MoreGames");
		Button("FacebookButton", t, player, "FaceBookButton");
		h.UnlimitedFuelButton = Button("UnlimitedFuelButton", t, panel, "UnlimitedFuelButtonPressed");
		// The offer window is hidden under the panel, and its Later button sends
		// LaterButtonPressed to the panel.
		h.uHelper = FuelOffer(panel, "LaterButtonPressed");
		h.UnlimitedLuelPanel = h.uHelper.gameObject;
	}

	static void Credits(GameObject player, GameObject panel)
	{
		// The Grid child is the object whose local y GameHost reports as the credits' scroll.
		panel.AddComponent<CreditListHelper>().grid = Obj("Grid", panel.transform);
		Button("BackButton", panel.transform, player, "Button_Back");
	}

	static void Coinshop(GameObject player, GameObject panel)
	{
		// Prefixing "0" gives BuyButton01 to BuyButton06 sending CoinshopBuyButton01 to
		// CoinshopBuyButton06. This stays two digits only while the count is below 10.
		for (int i = 1; i <= 6; i++) Button("BuyButton0" + i, panel.transform, player, "CoinshopBuyButton0" + i);
		Button("BackButton", panel.transform, player, "Button_Back");
	}

	static void Garage(GameObject player, GameObject panel)
	{
		Transform t = panel.transform;
		GarageMenuHelper h = panel.AddComponent<GarageMenuHelper>();
		h.LeftButton = Button("PrevCarButton", t, player, "PrevCar");
		h.RightButton = Button("NextCarButton", t, player, "NextCar");
		h.BuyButton = Button("BuyButton", t, player, "GarageBuy");
		h.NextButton = Button("NextButton", t, player, "Button_GarageNext");
		Button("BackButton", t, player, "Button_Back");
		h.TrakiType = Label("TractorType", t);
		h.TrakiSpeed = Label("TractorSpeed", t);
		h.TrakiPower = Label("TractorPower", t);
		h.TrakiFuel = Label("TractorFuel", t);
		h.TrakiCoin = Label("TractorPrice", t);
		h.MessageWindow = Obj("MessageWindow", t);
		Text("Message", h.MessageWindow.transform, "Not enough farm coins for this tractor");
		Button("BuyCoinsButton", h.MessageWindow.transform, player, "GarageBuyCoin");
		Button("LaterButton", h.MessageWindow.transform, player, "GarageLast");
		// The message window is hidden only after its children exist, so they are present but
		// inactive in the hierarchy until the window shows.
		h.MessageWindow.SetActive(false);
	}

	static void Options(GameObject player, GameObject panel)
	{
		Transform t = panel.transform;
		OptionsHelper h = panel.AddComponent<OptionsHelper>();
		// Each slider and checkbox gets a BoxCollider on its object, as the buttons do.
		h.MusicSlider = Obj("MusicSlider", t, typeof(BoxCollider)).AddComponent<UISlider>();
		h.SfxSlider = Obj("EffectsSlider", t, typeof(BoxCollider)).AddComponent<UISlider>();
		h.HQ = Obj("HQCheckbox", t, typeof(BoxCollider)).AddComponent<UICheckbox>();
		h.hqBackGround = Obj("HQBackground", t).AddComponent<UISlicedSprite>();
		h.Accel = Obj("TiltCheckbox", t, typeof(BoxCollider)).AddComponent<UICheckbox>();
		h.AccelBackGround = Obj("TiltBackground", t).AddComponent<UISlicedSprite>();
		h.SensySliderObj = Obj("SensitivitySlider", t, typeof(BoxCollider));
		h.SensySlider = h.SensySliderObj.AddComponent<UISlider>();
		// Text returns a GameObject, so the label component is fetched back from it.
		h.SensyLabel = Text("SensitivityLabel", t, "Tilt sensitivity").GetComponent<UILabel>();
		h.SensySpriteLeft = Obj("SensitivityLeft", t).AddComponent<UIFilledSprite>();
		h.SensySpriteRight = Obj("SensitivityRight", t).AddComponent<UIFilledSprite>();
		Button("BackButton", t, player, "Button_Back");
	}

	static void ModeSelector(GameObject player, GameObject panel)
	{
		Transform t = panel.transform;
		ModeSelectorHelper h = panel.AddComponent<ModeSelectorHelper>();
		// The mode buttons, the fuel button and Back and Next send to the panel's
		// ModeSelectorHelper; only the shop button sends to the Player.
		h.HaulageButton = Button("HaulageButton", t, panel, "HaulageSelected");
		h.HaulageNormalPic = Obj("HaulageNormalPic", h.HaulageButton.transform);
		h.HaulageSelectPic = Obj("HaulageSelectPic", h.HaulageButton.transform);
		h.PracticeButton = Button("PracticeButton", t, panel, "PracticeSelected");
		h.PracticeNormalPic = Obj("PracticeNormalPic", h.PracticeButton.transform);
		h.PracticeSelectPic = Obj("PracticeSelectPic", h.PracticeButton.transform);
		h.Haulagelabel = Label("LabelHaulage", t).gameObject;
		h.practiceLabel = Label("Labelpractice", t).gameObject;
		Label("LabelAlso", t);
		// The chained assignment puts the same object in both UnlimitedFuelButton and
		// unlimitedFuelButtonCollider.
		h.UnlimitedFuelButton = h.unlimitedFuelButtonCollider = ImageButton("UnlimitedFuelButton", t, panel, "OpenUnlimitedFuelPanel");
		h.buycoinsButtonCollider = ImageButton("ShopButton", t, player, "ModeSelectorBuyCoin");
		// Only the BoxCollider of Back and Next is stored, not the button object.
		h.BackButtonCollider = Button("BackButton", t, panel, "Back").GetComponent<BoxCollider>();
		h.NextButtonCollider = Button("NextButton", t, panel, "Next").GetComponent<BoxCollider>();
		h.uHelper = FuelOffer(panel, "CloseUnlimitedFuelPanel");
		h.UnlimitedFuelPanel = h.uHelper.gameObject;
	}

	static void LevelSelector(GameObject player, GameObject panel)
	{
		Transform t = panel.transform;
		LevelSelectorHelper h = panel.AddComponent<LevelSelectorHelper>();
		h.LevelObjects = Obj("LevelObjects", t);
		h.levelbuttons = Obj("LevelButtons", h.LevelObjects.transform);
		// Thirty buttons, Level1 to Level30, are built under LevelButtons.
		for (int n = 1; n <= 30; n++) LevelButton(n, h.levelbuttons.transform);
		h.Lower_messageLabel = Label("LowerMessage", t);
		h.UnlockAllButton = h.buyAllButtonCollider = ImageButton("UnlockAllButton", t, panel, "UnlockAllLevel");
		h.UnlimitedFuelButton = h.unlimitedFuelButtonCollider = ImageButton("UnlimitedFuelButton", t, panel, "UnlimitedFuelButtonPressed");
		h.buycoinsButtonCollider = ImageButton("ShopButton", t, player, "LevelSelectorBuyCoin");
		h.BackButtonCollider = Button("BackButton", t, panel, "Back").GetComponent<BoxCollider>();
		h.NextButtonCollider = Button("NextButton", t, panel, "Next").GetComponent<BoxCollider>();
		// The single-level offer gets its LevelNumber label after Offer returns. The all-levels
		// offer is built with an empty message.
		h.uslockHelper = UnlockOffer("UnlockLevel", panel, "Unlock this level for 10,000 farm coins?", "BuyLevelUnlock");
		h.unlockLevel = h.uslockHelper.gameObject;
		h.unlockLevelLabel = Label("LevelNumber", h.unlockLevel.transform);
		h.uslockHelperAll = UnlockOffer("UnlockAllLevels", panel, "", "BuyLevelAllUnlock");
		h.unlockAlLevel = h.uslockHelperAll.gameObject;
		h.uHelper = FuelOffer(panel, "LaterButtonPressed");
		h.UnlimitedLuelPanel = h.uHelper.gameObject;
	}

	// A level button tagged "levelbutton": its number label and its ten backgrounds (LevelSelectorButton shows one).
	static void LevelButton(int n, Transform parent)
	{
		// The "levelbutton" tag is what GameHost.MenuState searches for. The null target means
		// SetUnSelectState is sent to the button itself.
		GameObject go = Button("Level" + n, parent, null, "SetUnSelectState");
		go.tag = "levelbutton";
		LevelSelectorButton b = go.AddComponent<LevelSelectorButton>();
		b.numLabel = Text("Number", go.transform, n.ToString()).GetComponent<UILabel>();
		foreach (string bg in new[] { "BgLocked", "BgLockedSel", "Bg0", "Bg0Sel", "Bg01", "Bg01Sel", "Bg02", "Bg02Sel", "Bg03", "Bg03Sel" })
			typeof(LevelSelectorButton).GetField(bg).SetValue(b, Obj(bg, go.transform));
	}

	static GameObject ImageButton(string name, Transform parent, GameObject target, string function)
	{
		GameObject go = Button(name, parent, target, function);
		// The image button is added after Button, so the object carries a collider, a button
		// message and a UIImageButton.
		go.AddComponent<UIImageButton>();
		return go;
	}

	static GameObject Text(string name, Transform parent, string text)
	{
		UILabel l = Label(name, parent);
		l.text = text;
		return l.gameObject;
	}

	// An offer window under the panel, hidden: its message, the not-enough-coins message, Buy, BuyCoins and Later, all
	// sending to the panel's helper.
	static GameObject[] Offer(string name, GameObject panel, string message, string buy, string later)
	{
		// The window root is hidden first, so all of its parts are built under an inactive parent.
		// UnlockOffer and FuelOffer depend on the returned order: [0] window, [1] normal message,
		// [2] no-coins message, [3] Buy, [4] BuyCoins, [5] Later. BuyCoins always sends "BuyCoins"
		// to the panel.
		Transform t = Obj(name, panel.transform).transform;
		t.gameObject.SetActive(false);
		return new[] { t.gameObject, Text("MessageNormal", t, message), Text("MessageOps", t, "Not enough farm coins"),
			Button("BuyButton", t, panel, buy), Button("BuyCoinsButton", t, panel, "BuyCoins"), Button("LaterButton", t, panel, later) };
	}

	static UnlockLevelHelper UnlockOffer(string name, GameObject panel, string message, string buy)
	{
		GameObject[] o = Offer(name, panel, message, buy, "LaterButtonPressed");
		UnlockLevelHelper h = o[0].AddComponent<UnlockLevelHelper>();
		h.MessageNormal = o[1]; h.MessageOps = o[2]; h.Buy = o[3]; h.BuyCoins = o[4];
		// CloseOpsWindow runs only after the four fields are assigned, so whatever it touches
		// among them is already set.
		h.CloseOpsWindow();
		return h;
	}

	static UnlimitedFuelHelper FuelOffer(GameObject panel, string later)
	{
		GameObject[] o = Offer("UnlimitedFuelPanel", panel, "Unlimited fuel for 50,000 farm coins", "BuyUnlimitedFuel", later);
		UnlimitedFuelHelper h = o[0].AddComponent<UnlimitedFuelHelper>();
		// The two titles are added after Offer returns, so they are not part of its array and are
		// stored only in the helper's label fields.
		h.labelNormal = Text("TitleNormal", o[0].transform, "UNLIMITED FUEL");
		h.labelOps = Text("TitleOps", o[0].transform, "OOPS!");
		h.MessageNormal = o[1]; h.MessageOps = o[2]; h.Buy = o[3]; h.BuyCoins = o[4];
		h.CloseOpsWindow();
		return h;
	}
}

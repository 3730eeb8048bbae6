/*
 * Drives the level-selection screen: it keeps one level button selected, decides whether the
 * chosen level can be played at once or needs the single-level unlock panel, and handles coin
 * purchases for one level, all levels or unlimited fuel. Panel state lives in public boolean
 * flags. Purchase and navigation handlers set those flags, LateUpdate derives PanelOpened and
 * bEnableButtons from them, and OnGUI turns them into coin warnings and enabled or disabled
 * buttons. GameMain comes from UpdateButtons or from a lazy lookup of the Player object. Handlers
 * such as BuyCoins and UnlockAllLevel use it without a check, so it must be set first.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelectorHelper : MonoBehaviour {
	
	/// <summary>
	/// Unity may call this several times per frame, and each call re-applies the flags, so the view
	/// follows them rather than keeping its own state. It also hides purchase buttons that no
	/// longer apply: once unlimited fuel is bought, or once no level is locked and unlocking all
	/// would cost 0.
	/// </summary>
	void OnGUI () {
		if (_gMain) {
			if( _gMain.bUnlimitedFuel ){
				UnlimitedFuelButton.SetActive(false);
			}

			int iTotalMoney = countLockedAndMax2StarLevel();
			if( iTotalMoney <= 0 ){
				UnlockAllButton.SetActive(false);			
			}

		}
		
		// Only one coin warning is driven at a time, in this priority: fuel panel, then
		// single-level unlock, then unlock-all. Both unlock panels share bNotEnoughCoins.
		if ( bUnlimitedFuelPanelOnened ){
			if( bFuelNotEnoughCoins ){
				uHelper.OpenOpsWindow();
			}
			else{
				uHelper.CloseOpsWindow();
			}
		}
		else if( bUnlockLevelOnened ){
			if( bNotEnoughCoins ){
				uslockHelper.OpenOpsWindow();
			}
			else{
				uslockHelper.CloseOpsWindow();
			}
		}else if( bUnlockAllLevelOnened ){
			if( bNotEnoughCoins ){
				uslockHelperAll.OpenOpsWindow();
			}
			else{
				uslockHelperAll.CloseOpsWindow();
			}
		}
		
		// LateUpdate copies !PanelOpened into bEnableButtons before PanelOpened is recomputed, so
		// a panel opening or closing reaches these buttons on a later frame. The *Collider fields
		// only gate each lookup; the unlock-all and fuel UIImageButtons come from UnlockAllButton
		// and UnlimitedFuelButton.
		if( bEnableButtons ){
			BackButtonCollider.enabled = true;
			NextButtonCollider.enabled = true;
			if( buyAllButtonCollider ){
				UnlockAllButton.GetComponent<UIImageButton>().isEnabled = true;
			}
			
			if( unlimitedFuelButtonCollider ){
				UnlimitedFuelButton.GetComponent<UIImageButton>().isEnabled = true;
			}
			
			if( buycoinsButtonCollider ){
				buycoinsButtonCollider.GetComponent<UIImageButton>().isEnabled = true;
			}
		}
		else if( PanelOpened ){
			BackButtonCollider.enabled = false;
			NextButtonCollider.enabled = false;
			if( buyAllButtonCollider ){
				UnlockAllButton.GetComponent<UIImageButton>().isEnabled = false;
			}
			
			if( unlimitedFuelButtonCollider ){
				UnlimitedFuelButton.GetComponent<UIImageButton>().isEnabled = false;
			}
			
			if( buycoinsButtonCollider ){
				buycoinsButtonCollider.GetComponent<UIImageButton>().isEnabled = false;
			}
		}
	}
	/// <summary>
	/// Set each LateUpdate to the inverse of PanelOpened; OnGUI reads it to re-enable the
	/// navigation and purchase buttons.
	/// </summary>
	public bool bEnableButtons = false;
	/// <summary>
	/// True while the fuel, next-level unlock or unlock-all panel is open, as derived in
	/// LateUpdate. Back and Next do nothing while it is set.
	/// </summary>
	public bool PanelOpened = false;
	
	public GameObject levelbuttons = null;
	public GameObject unlockLevel;
	
	public GameObject unlockAlLevel;
	
	public GameObject LevelObjects;
	public GameObject UnlimitedLuelPanel;
	public GameObject UnlockAllButton;
	
	public BoxCollider BackButtonCollider = null;
	public BoxCollider NextButtonCollider = null;
	public GameObject unlimitedFuelButtonCollider;
	public GameObject buyAllButtonCollider;
	public GameObject buycoinsButtonCollider;
	
	public UILabel Lower_messageLabel;
	/// <summary>
	/// Guards UpdateButtons so the level buttons are initialised only once.
	/// </summary>
	public bool bUpdated = false ;
	private GameMain _gMain;
	
	public UnlimitedFuelHelper uHelper;
	/// <summary>
	/// Two instances of the same helper type: this one serves the single-level unlock panel and the
	/// next one serves the unlock-all panel.
	/// </summary>
	public UnlockLevelHelper uslockHelper; 
	public UnlockLevelHelper uslockHelperAll; 
	public bool bUnlimitedFuelPanelOnened = false;
	public bool bFuelNotEnoughCoins = false;
	public bool bNotEnoughCoins = false;
	public GameObject UnlimitedFuelButton;
	/// <summary>
	/// Zero-based index of the last clicked level, which is its button number minus one.
	/// ButtonClicked sets it and BuyLevelUnlock consumes it, so a click must come before a
	/// purchase.
	/// </summary>
	int sellevel;
	/// <summary>
	/// Marks the single-level unlock panel as open for LateUpdate, which reads this flag rather
	/// than bUnlockLevelOnened.
	/// </summary>
	public bool bNextLevelUnlock;
	public bool bUnlockLevelOnened = false;
	public bool bUnlockAllLevelOnened = false;
	
	public UILabel unlockLevelLabel;
	 
	/// <summary>
	/// Starts with the level grid visible and the single-level unlock panel hidden.
	/// </summary>
	void Start () 
	{
		levelbuttons.SetActive(true);
		unlockLevel.SetActive(false);
	}
	
	/// <summary>
	/// Stores the GameMain and passes it, with this object, to every LevelSelectorButton on objects
	/// tagged levelbutton. Once bUpdated is true, later calls are ignored, even with a different
	/// gMain.
	/// </summary>
	public void UpdateButtons( GameMain gMain )
	{
		if( bUpdated == false )
		{
			_gMain = gMain;
			bUpdated = true;
			if (levelbuttons != null) {
				GameObject[] _levelButtons = GameObject.FindGameObjectsWithTag("levelbutton");
				
				foreach (GameObject button in _levelButtons) {
					if( _gMain && button ){
					LevelSelectorButton lSButton = (LevelSelectorButton) button.GetComponent("LevelSelectorButton");
						if( lSButton )
						{
							
						lSButton.initButton(gMain,this.gameObject);
						}

					}
						
					}
			}
			
			
		}
	}
	
	/// <summary>
	/// Makes the clicked button the only selected one and decides what choosing its level means.
	/// Buttons are numbered from 1 and LevelHaulage is indexed from 0, so button 3 maps to entry 2.
	/// </summary>
	void ButtonClicked(GameObject button)
	{
		if( button )//selection has changed
		{
			if (levelbuttons != null) {
				
				GameObject[] _levelButtons = GameObject.FindGameObjectsWithTag("levelbutton");
				
				// Every other tagged button is cleared both on its component and in its
				// LevelHaulage entry, including the stored previous-selection flag.
				foreach (GameObject lbutton in _levelButtons) {
					if( lbutton )
						{
							if( lbutton!=button )
							{
								LevelSelectorButton lSButton = (LevelSelectorButton) lbutton.GetComponent("LevelSelectorButton");
								if( lSButton )
								{
									lSButton.bSelected = false;
									_gMain.LevelHaulage[lSButton.buttonNumber-1].bSelected = false;
									_gMain.LevelHaulage[lSButton.buttonNumber-1].bOldSelectedSate = false;
								}
							}
						}
					}
			}
			
			LevelSelectorButton levelSelectorButton = (LevelSelectorButton) button.GetComponent("LevelSelectorButton");
			bool canUnlock = false;
			sellevel = (levelSelectorButton.buttonNumber - 1);
			
			// Example: clicking button 3 gives sellevel 2. If entry 1 is unlocked and entry 2 is
			// locked, canUnlock is true. The level then becomes current at once when entry 1 has
			// at least 2 stars; otherwise the unlock panel opens labelled 3. If entry 1 is locked,
			// the selection is undone below.
			if( iSSelectedLevel( sellevel, ref canUnlock ) ){
				if( !canUnlock ){
					_gMain.CurrentHaulageLevel = sellevel;                 
				}else{
					// sellevel is at least 1 here, because iSSelectedLevel reports canUnlock only
					// for i > 0, so sellevel-1 is in range.
					if( _gMain.LevelHaulage[sellevel-1].GetStarNum()>=2 ){
						_gMain.CurrentHaulageLevel = sellevel;                 
					}else{
						bUnlockLevelOnened = true;
						unlockLevelLabel.text = levelSelectorButton.buttonNumber.ToString() ;
						bNextLevelUnlock = true;
						LevelObjects.SetActive(false);
						unlockLevel.SetActive(true);
					}
				}
			}else{
				// The level cannot be chosen, so its selection is cleared in both places before
				// the button redraws.
				levelSelectorButton.bSelected = false;
				_gMain.LevelHaulage[sellevel].bSelected = false;
				_gMain.LevelHaulage[sellevel].bOldSelectedSate = false;
			}
			levelSelectorButton.UpdateButton();
		}
	}
		
	/// <summary>
	/// Returns true when the level may be selected: index 0 whenever it is in range, and any other
	/// index only if the previous level is unlocked. canUnlock becomes true only when the previous
	/// level is unlocked and this one is not. It returns false and leaves canUnlock untouched when
	/// GameMain is missing, the index is outside 0..LevelNumPerGameMode-1, or the previous level is
	/// locked.
	/// </summary>
	private bool iSSelectedLevel(int selectedLevel , ref bool canUnlock )
	{
		if( _gMain ){
			for (int i = 0; i < _gMain.LevelNumPerGameMode; i++) {
				if( selectedLevel == i ){
					if( i > 0 ){
						if( _gMain.LevelHaulage[(i-1)].isUnlocked() ){
							if ( _gMain.LevelHaulage[(i)].isUnlocked() )
							{
								canUnlock =false;
								return true;
							}
							canUnlock =true;
							return true; 
						}
					}else{
						// first level
						canUnlock=false;
						return true;
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Looks for GameMain on the object named Player until it is found, then recomputes the panel
	/// flags after the frame's Update calls.
	/// </summary>
	void LateUpdate() {
		if( _gMain == null ){
			GameObject player = GameObject.Find("Player");
			if( player ){
				_gMain = (GameMain) player.GetComponent("GameMain");
			}
		}
		
		// Uses PanelOpened as it stood before the recomputation below, so bEnableButtons trails
		// panel changes by one frame.
		if( PanelOpened ){
			bEnableButtons = false;
		}else{
			bEnableButtons = true;
		}
		
		// bUnlockLevelOnened is not part of this test. The single-level panel counts through
		// bNextLevelUnlock, which ButtonClicked sets at the same time.
		if( bUnlimitedFuelPanelOnened == false && bNextLevelUnlock== false && bUnlockAllLevelOnened == false ){
			PanelOpened = false;
		}else{
			PanelOpened = true;
		}
	}


	/// <summary>
	/// Opens the fuel panel after closing both unlock panels and clearing their coin warnings, and
	/// logs the player's coin count.
	/// </summary>
	void UnlimitedFuelButtonPressed(){	
		unlockAlLevel.SetActive(false);
		bUnlockAllLevelOnened = false;
		unlockLevel.SetActive(false);
		bNextLevelUnlock = false;
		bNotEnoughCoins = false;
		bFuelNotEnoughCoins = false;

		Dictionary<string, string> DATA = new Dictionary<string, string>();
			DATA.Add("coinNum", (_gMain.CoinNum).ToString());
			FlurryAndroid.logEvent("gamemode_unlimitedfuel_click", DATA, false);
		
		bUnlimitedFuelPanelOnened = true;
		LevelObjects.SetActive(false);
		UnlimitedLuelPanel.SetActive(true);
	}
	
	/// <summary>
	/// Dismisses whatever panel is open. It shows an interstitial ad first, then clears every panel
	/// flag and returns to the level grid.
	/// </summary>
	void LaterButtonPressed(){
		if( _gMain ){
			_gMain.bIntersitialShowed = true;
			_gMain.ShowAdmobIntersitial("delivery_unlock(all)_later");
		}
		unlockAlLevel.SetActive(false);
		bUnlockAllLevelOnened = false;
		unlockLevel.SetActive(false);
		bNextLevelUnlock = false;
		bUnlockLevelOnened = false;
		bNotEnoughCoins = false;
		bFuelNotEnoughCoins = false;
		bUnlimitedFuelPanelOnened = false;
		
		UnlimitedLuelPanel.SetActive(false);
		LevelObjects.SetActive(true);
		
		Dictionary<string, string> DATA = new Dictionary<string, string>();
			DATA.Add("coinNum", (_gMain.CoinNum).ToString());
			FlurryAndroid.logEvent("delivery_unlock(all)_later", DATA, false);
		
		PanelOpened = false;
		
	}
	
	/// <summary>
	/// Unlimited fuel costs 50000 coins. With fewer coins only the warning flag is set and the
	/// panel stays open. Otherwise the coins are spent, the GameMain flag that hides the fuel
	/// button is set and the grid returns.
	/// </summary>
	void BuyUnlimitedFuel(){
		
		if( _gMain ){
			Dictionary<string, string> DATA = new Dictionary<string, string>();
			DATA.Add("coinNum", (_gMain.CoinNum).ToString());
			FlurryAndroid.logEvent("unlimited_fuel_purchase_click", DATA, false);
			if( _gMain.CoinNum < 50000 ){
				bFuelNotEnoughCoins = true;
			}else{
				PanelOpened = false;
				bUnlimitedFuelPanelOnened = false;
				_gMain.SpendTapPoints(50000);
				_gMain.bUnlimitedFuel = true;
				bFuelNotEnoughCoins = false;
				bUnlimitedFuelPanelOnened = false;
				UnlimitedLuelPanel.SetActive(false);
				LevelObjects.SetActive(true);
				FlurryAndroid.logEvent("unlimited_fuel_purchased", DATA, false);
			}
		}
	}
	
	/// <summary>
	/// Closes every panel and asks GameMain, by message name, to open its coin purchase.
	/// </summary>
	void BuyCoins(){
		PanelOpened = false;
		unlockAlLevel.SetActive(false);
		bUnlockAllLevelOnened = false;
		unlockLevel.SetActive(false);
		bNextLevelUnlock = false;
		bUnlockLevelOnened = false;
		bNotEnoughCoins = false;
		bFuelNotEnoughCoins = false;
		bUnlimitedFuelPanelOnened = false;
		UnlimitedLuelPanel.SetActive(false);
		
		LevelObjects.SetActive(true);
		
		_gMain.SendMessage("MainBuyCoin");
	}
	
	/// <summary>
	/// Unlocks the level chosen in ButtonClicked for 10000 coins and makes it current. The logged
	/// Level value is the zero-based sellevel. UpdateActivatedButton then redraws every button so
	/// the new unlock shows.
	/// </summary>
	void BuyLevelUnlock(){
		if( _gMain ){
				Dictionary<string, string> DATA = new Dictionary<string, string>();
				DATA.Add("coinNum", (_gMain.CoinNum).ToString());
				DATA.Add("Level", (sellevel).ToString());
				FlurryAndroid.logEvent("delivery_levelUnlock_click", DATA, false);
			
			if( _gMain.CoinNum < 10000 ){
				bNotEnoughCoins = true;
			}else{
				PanelOpened = false;
				_gMain.SpendTapPoints(10000);
				_gMain.LevelHaulage[sellevel].SetUnlockState(true);
				_gMain.CurrentHaulageLevel = sellevel;                 
				bNotEnoughCoins = false;
				
				LevelObjects.SetActive(true);
				
				unlockLevel.SetActive(false);
				bUnlockLevelOnened = false;
				bNextLevelUnlock = false;
				
				UpdateActivatedButton();
				
				FlurryAndroid.logEvent("delivery_levelUnlocked", DATA, false);
			}
		}
	}
	
	
	
	/// <summary>
	/// Charges the total from countLockedAndMax2StarLevel, for example 30000 with three locked
	/// levels, then unlocks each level that is locked or has fewer than 2 stars. On success the
	/// unlock-all button is hidden. With too few coins only bNotEnoughCoins is set, and OnGUI shows
	/// it on the unlock-all panel.
	/// </summary>
	void BuyLevelAllUnlock(){
		if( _gMain ){
			
			Dictionary<string, string> DATA = new Dictionary<string, string>();
			DATA.Add("coinNum", (_gMain.CoinNum).ToString());
			FlurryAndroid.logEvent("delivery_alllevelUnlock_click", DATA, false);
			
			int iTotalMoney = countLockedAndMax2StarLevel();
			if( _gMain.CoinNum < iTotalMoney   ){
				bNotEnoughCoins = true;
			}else{
				PanelOpened = false;
				FlurryAndroid.logEvent("delivery_alllevelUnlocked", DATA, false);
				_gMain.SpendTapPoints(iTotalMoney);
				
				for (int i = 0; i < _gMain.LevelNumPerGameMode; i++) {
					if(  _gMain.LevelHaulage[(i)].GetStarNum()<2 ||  _gMain.LevelHaulage[(i)].isUnlocked()==false   ){
						_gMain.LevelHaulage[i].SetUnlockState(true);
					}
				}
				
				unlockAlLevel.SetActive(false);
				unlockLevel.SetActive(false);
				bNextLevelUnlock = false;
				bNotEnoughCoins = false;
				bNotEnoughCoins = false;
				bFuelNotEnoughCoins = false;
				bUnlimitedFuelPanelOnened = false;
				UnlimitedLuelPanel.SetActive(false);
				bUnlockAllLevelOnened = false;
				
				LevelObjects.SetActive(true);
				
				UpdateActivatedButton();
				UnlockAllButton.SetActive(false);
				bUnlockAllLevelOnened = false;
			}
		}
	}
	
	/// <summary>
	/// Ignored while a panel is open. Otherwise it resets every panel and forwards the back action
	/// to GameMain by message name.
	/// </summary>
	void Back(){
		if( PanelOpened ){
			return;
		}
		
		unlockAlLevel.SetActive(false);
		unlockLevel.SetActive(false);
		bNextLevelUnlock = false;
		bNotEnoughCoins = false;
		bNotEnoughCoins = false;
		bFuelNotEnoughCoins = false;
		bUnlimitedFuelPanelOnened = false;
		UnlimitedLuelPanel.SetActive(false);
		bUnlockAllLevelOnened = false;
		LevelObjects.SetActive(true);
		if( _gMain ){
		_gMain.SendMessage("Button_Back");
		}
	}
	
	/// <summary>
	/// Same reset as Back, but it forwards to GameMain's next-button handler.
	/// </summary>
	void Next(){
		if( PanelOpened ){
			return;
		}
		unlockAlLevel.SetActive(false);
		unlockLevel.SetActive(false);
		bNextLevelUnlock = false;
		bNotEnoughCoins = false;
		bNotEnoughCoins = false;
		bFuelNotEnoughCoins = false;
		bUnlockAllLevelOnened = false;
		bUnlimitedFuelPanelOnened = false;
		UnlimitedLuelPanel.SetActive(false);
		LevelObjects.SetActive(true);
		
		if( _gMain ){
		_gMain.SendMessage("LevelSelectorNextButton");
		}
	}
	
	/// <summary>
	/// Opens the unlock-all panel with its price written into the message. The {0:0,0} format
	/// groups digits, so 30000 shows as 30,000 in a culture that groups with commas.
	/// </summary>
	void UnlockAllLevel(){	
		bFuelNotEnoughCoins = false;
		bUnlimitedFuelPanelOnened = false;
		UnlimitedLuelPanel.SetActive(false);
		bUnlockAllLevelOnened = true;
		int iTotalMoney = countLockedAndMax2StarLevel();
		string msg = string.Format("Would you like to unlock and play all of the levels included in the package now ?\n {0:0,0} FARM COINS",iTotalMoney );
		
		if( uslockHelperAll ){
			uslockHelperAll.MessageNormal.GetComponent<UILabel>().text = msg;
		}
		
		unlockAlLevel.SetActive(true);
		unlockLevel.SetActive(false);
		LevelObjects.SetActive(false);
	}
	
	/// <summary>
	/// Prices unlocking all at 10000 coins per locked level; star counts do not change the total.
	/// Example: 5 levels with 2 of them locked gives 20000, and 0 means nothing is left to unlock.
	/// </summary>
	private int countLockedAndMax2StarLevel()
	{
		int iTotalMoney=0;
		
		// cost for all level unlock
		for (int i = 0; i < _gMain.LevelNumPerGameMode; i++) {
			if(  _gMain.LevelHaulage[(i)].isUnlocked()==false ){
				iTotalMoney += 10000;
			}
		}
		return iTotalMoney;
	}
	
	/// <summary>
	/// Redraws every LevelSelectorButton on tagged objects; used after a purchase changes unlock
	/// state.
	/// </summary>
	private void UpdateActivatedButton(){
		GameObject[] _levelButtons = GameObject.FindGameObjectsWithTag("levelbutton");
				
				foreach (GameObject button in _levelButtons) {
					if( button ){
					LevelSelectorButton lSButton = (LevelSelectorButton) button.GetComponent("LevelSelectorButton");
						if( lSButton )
						{
							lSButton.UpdateButton();
						}
					}
			}
	}
}

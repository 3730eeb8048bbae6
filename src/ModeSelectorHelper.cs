/*
 * Runs the mode-selection screen: it highlights the chosen mode, practice or haulage, and hosts
 * the unlimited-fuel offer. The handlers only set flags, and OnGUI rebuilds the view from them on
 * each call. While the fuel panel is open, OnGUI replaces the mode buttons and labels with the
 * panel and disables the back, next and purchase buttons. gMain may be assigned in the inspector;
 * if it is not, LateUpdate finds it on the Player object.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModeSelectorHelper : MonoBehaviour {
	public GameObject HaulageNormalPic;
	public GameObject HaulageSelectPic;
	public GameObject PracticeNormalPic;
	public GameObject PracticeSelectPic;
	/// <summary>
	/// True shows the practice highlight and the plain haulage picture; false does the reverse.
	/// </summary>
	public bool bPracticeSelected = true;
	
	public GameObject UnlimitedFuelPanel;
	public GameObject HaulageButton;
	public GameObject PracticeButton;
	public GameObject practiceLabel;
	public GameObject Haulagelabel;
	public bool bUnlimitedFuelPanelOnened = false;
	public bool bFuelNotEnoughCoins = false;
	
	public BoxCollider BackButtonCollider = null;
	public BoxCollider NextButtonCollider = null;
	public GameObject unlimitedFuelButtonCollider;
	public GameObject buycoinsButtonCollider;
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Clears the fuel panel state and its coin warning, and OnGUI then restores the mode view.
	/// </summary>
	void ResetContent(){
		bUnlimitedFuelPanelOnened = false;
		bFuelNotEnoughCoins = false;
	}
	
	public GameMain gMain;

	public UnlimitedFuelHelper uHelper;
	public GameObject UnlimitedFuelButton;
	
	void OnGUI() {
		if( gMain ){
			if( gMain.bUnlimitedFuel ){
				UnlimitedFuelButton.SetActive(false);
			}
		}
		
		if( bPracticeSelected )
		{
			HaulageNormalPic.SetActive(true);
			HaulageSelectPic.SetActive(false);

			PracticeSelectPic.SetActive(true);
			PracticeNormalPic.SetActive(false);
		}else{
			HaulageNormalPic.SetActive(false);
			HaulageSelectPic.SetActive(true);
			
			PracticeSelectPic.SetActive(false);
			PracticeNormalPic.SetActive(true);
		}
		
		// While the fuel panel is open, the mode buttons and labels are hidden and the navigation
		// colliders are disabled. The else branch calls CloseOpsWindow so the warning view is
		// reset whenever the panel is closed.
		if ( bUnlimitedFuelPanelOnened ){
			if( bFuelNotEnoughCoins ){
				uHelper.OpenOpsWindow();
			}
			else{
				uHelper.CloseOpsWindow();
			}
			UnlimitedFuelPanel.SetActive(true);
			HaulageButton.SetActive(false);
			PracticeButton.SetActive(false);
			practiceLabel.SetActive(false);
			Haulagelabel.SetActive(false);
			
			BackButtonCollider.enabled = false;
			NextButtonCollider.enabled = false;
			if( unlimitedFuelButtonCollider ){
				UnlimitedFuelButton.GetComponent<UIImageButton>().isEnabled = false;
			}
			
			if( buycoinsButtonCollider ){
				buycoinsButtonCollider.GetComponent<UIImageButton>().isEnabled = false;
			}
		}
		else{
			uHelper.CloseOpsWindow();
			UnlimitedFuelPanel.SetActive(false);
			HaulageButton.SetActive(true);
			PracticeButton.SetActive(true);
			practiceLabel.SetActive(true);
			Haulagelabel.SetActive(true);
			
			BackButtonCollider.enabled = true;
			NextButtonCollider.enabled = true;
			if( unlimitedFuelButtonCollider ){
				UnlimitedFuelButton.GetComponent<UIImageButton>().isEnabled = true;
			}
			
			if( buycoinsButtonCollider ){
				buycoinsButtonCollider.GetComponent<UIImageButton>().isEnabled = true;
			}
		}
	}
	
	

	void HaulageSelected()
	{
		bPracticeSelected = false;
	}
	
	void PracticeSelected()
	{
		bPracticeSelected = true;
	}
	
	/// <summary>
	/// Logs the click only when the panel was closed, so repeated presses while it is open are not
	/// counted again.
	/// </summary>
	void OpenUnlimitedFuelPanel(){
		Dictionary<string, string> DATA = new Dictionary<string, string>();
		DATA.Add("coinNum", (gMain.CoinNum).ToString());
		if( !bUnlimitedFuelPanelOnened ){
			FlurryAndroid.logEvent("delivery_unlimitedfuel_click", DATA, false);
		}
		bUnlimitedFuelPanelOnened = true;
	}
	
	void CloseUnlimitedFuelPanel(){
		bUnlimitedFuelPanelOnened = false;
		bFuelNotEnoughCoins = false;
	}
	
	void BuyCoins(){
		CloseUnlimitedFuelPanel();
		bFuelNotEnoughCoins = false;
		bUnlimitedFuelPanelOnened = false;
		uHelper.CloseOpsWindow();
		UnlimitedFuelPanel.SetActive(false);
		HaulageButton.SetActive(true);
		PracticeButton.SetActive(true);
		practiceLabel.SetActive(true);
		Haulagelabel.SetActive(true);
		gMain.SendMessage("MainBuyCoin");
	}
	
	/// <summary>
	/// Costs 50000 coins. With fewer, only the warning flag is set and the panel stays open; on
	/// success ResetContent closes the panel.
	/// </summary>
	void BuyUnlimitedFuel(){
		Dictionary<string, string> DATA = new Dictionary<string, string>();
		DATA.Add("coinNum", (gMain.CoinNum).ToString());
		FlurryAndroid.logEvent("unlimited_fuel_purchase_click", DATA, false);
		if( gMain.CoinNum < 50000 ){
			bFuelNotEnoughCoins = true;
		}else{
			bUnlimitedFuelPanelOnened = false;
			gMain.SpendTapPoints(50000);
			gMain.bUnlimitedFuel = true;
			ResetContent();
			
			FlurryAndroid.logEvent("unlimited_fuel_purchased", DATA, false);
		}
	}
	
	/// <summary>
	/// Ignored while the fuel panel is open. Otherwise it clears the panel state and forwards the
	/// back action to GameMain by message name.
	/// </summary>
	void Back(){
		if( bUnlimitedFuelPanelOnened ){
			return;
		}
		
		ResetContent();
		if( gMain ){
		gMain.SendMessage("Button_Back");
		}
	}
	
	void Next(){
		if( bUnlimitedFuelPanelOnened ){
			return;
		}
		ResetContent();

		if( gMain ){
		gMain.SendMessage("ModeSelectorNextButton");
		}
	}

	void LateUpdate() {
		if( gMain == null ){
			GameObject player = GameObject.Find("Player");
			if( player ){
				gMain = (GameMain) player.GetComponent("GameMain");
			}
		}
	}	
}

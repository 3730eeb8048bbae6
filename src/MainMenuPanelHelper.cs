/*
 * Handles the unlimited-fuel offer on the main menu panel. Start gets GameMain from the Player
 * object. The button handlers open or close the fuel panel and try the 50000-coin purchase. They
 * set flags that OnGUI turns into the normal or not-enough-coins view, and OnGUI hides the fuel
 * button once fuel is bought.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenuPanelHelper : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject player = GameObject.Find("Player");
		if( player ){
			gMain  = (GameMain) player.GetComponent("GameMain");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI() {
		if( gMain ){
			if( gMain.bUnlimitedFuel ){
				UnlimitedFuelButton.SetActive(false);
			}
		}
		
		if ( bUnlimitedFuelPanelOnened ){
			if( bFuelNotEnoughCoins ){
				uHelper.OpenOpsWindow();
			}
			else{
				uHelper.CloseOpsWindow();
			}
		}
	}
	
	public GameObject UnlimitedLuelPanel;
	public GameObject MainPanel;
	public GameMain gMain;
	
	public bool bUnlimitedFuelPanelOnened = false;
	public bool bFuelNotEnoughCoins = false;
	public GameObject UnlimitedFuelButton;
	public UnlimitedFuelHelper uHelper;
	
	/// <summary>
	/// Swaps the main panel for the fuel panel and logs the current coin count; gMain must already
	/// be set.
	/// </summary>
	void UnlimitedFuelButtonPressed(){
		Dictionary<string, string> DATA = new Dictionary<string, string>();
		DATA.Add("coinNum", (gMain.CoinNum).ToString());
		FlurryAndroid.logEvent("main_unlimitedfuel_click", DATA, false);

		bUnlimitedFuelPanelOnened = true;
		MainPanel.SetActive(false);
		UnlimitedLuelPanel.SetActive(true);
	}
	
	void LaterButtonPressed(){
		if( gMain ){
			gMain.bIntersitialShowed = true;
			gMain.ShowAdmobIntersitial("LaterButtonPressed");
		}
		bFuelNotEnoughCoins = false;
		bUnlimitedFuelPanelOnened = false;
		
		UnlimitedLuelPanel.SetActive(false);
		MainPanel.SetActive(true);
	}
	
	/// <summary>
	/// With fewer than 50000 coins only the warning flag is set. Otherwise the coins are spent,
	/// unlimited fuel is granted and the main panel returns.
	/// </summary>
	void BuyUnlimitedFuel(){
		
		if( gMain ){
			Dictionary<string, string> DATA = new Dictionary<string, string>();
			DATA.Add("coinNum", (gMain.CoinNum).ToString());
			FlurryAndroid.logEvent("unlimited_fuel_purchase_click", DATA, false);
			
			if( gMain.CoinNum < 50000 ){
				bFuelNotEnoughCoins = true;
			}else{
				bUnlimitedFuelPanelOnened = false;
				gMain.SpendTapPoints(50000);
				gMain.bUnlimitedFuel = true;
				UnlimitedLuelPanel.SetActive(false);
				MainPanel.SetActive(true);
				FlurryAndroid.logEvent("unlimited_fuel_purchased", DATA, false);
			}
		}
	}
	
	/// <summary>
	/// Closes the fuel panel and asks GameMain, by message name, to open its coin purchase.
	/// </summary>
	void BuyCoins(){
		bFuelNotEnoughCoins = false;
		bUnlimitedFuelPanelOnened = false;
		UnlimitedLuelPanel.SetActive(false);
		MainPanel.SetActive(true);
		
		gMain.SendMessage("MainBuyCoin");
	}
}

/*
 * Switches the fuel panel between its normal view and its not-enough-coins view. In the warning
 * view the buy button is replaced by a buy-coins button.
 */
using UnityEngine;

public class UnlimitedFuelHelper : MonoBehaviour {
	public GameObject labelOps;
	public GameObject labelNormal;
	public GameObject MessageOps;
	public GameObject MessageNormal;
	public GameObject Buy;
	public GameObject BuyCoins;
	
	public void OpenOpsWindow(){
		labelOps.SetActive(true);
		labelNormal.SetActive(false);
		MessageOps.SetActive(true);
		MessageNormal.SetActive(false);
		
		Buy.SetActive(false);
		BuyCoins.SetActive(true);
	}
	
	/// <summary>
	/// Exact inverse of OpenOpsWindow, restoring the normal view.
	/// </summary>
	public void CloseOpsWindow(){
		labelOps.SetActive(false);
		labelNormal.SetActive(true);
		MessageOps.SetActive(false);
		MessageNormal.SetActive(true);
		
		Buy.SetActive(true);
		BuyCoins.SetActive(false);
	}
}

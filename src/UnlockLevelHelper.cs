/*
 * Switches an unlock panel's message and buy button between the normal and not-enough-coins
 * states; unlike the fuel helper, it has no title labels to switch.
 */
using UnityEngine;

public class UnlockLevelHelper : MonoBehaviour {
	public GameObject MessageOps;
	public GameObject MessageNormal;
	public GameObject Buy;
	public GameObject BuyCoins;
	
	public void OpenOpsWindow(){
		MessageOps.SetActive(true);
		MessageNormal.SetActive(false);
		
		Buy.SetActive(false);
		BuyCoins.SetActive(true);
	}
	
	public void CloseOpsWindow(){
		MessageOps.SetActive(false);
		MessageNormal.SetActive(true);
		
		Buy.SetActive(true);
		BuyCoins.SetActive(false);
	}
}

/*
 * Draws one 100×100 button in the bottom-right corner that switches the "alladsdisabled"
 * PlayerPrefs value between 1 and 0 and is labelled with the current state.
 */
using UnityEngine;
using System;

[Serializable]
public class disableadstester : MonoBehaviour
{

	public void OnGUI()
	{
		if (PlayerPrefs.GetInt("alladsdisabled") == 1)
		{
			if (GUI.Button(new Rect((float)(Screen.width - 100), (float)(Screen.height - 100), 100f, 100f), "DISABLED"))
				PlayerPrefs.SetInt("alladsdisabled", 0);
		}
		// The value is read again here, so a click that sets it to 0 also draws ENABLED in the
		// same pass; any value other than 0 or 1 draws no button.
		if (PlayerPrefs.GetInt("alladsdisabled") == 0)
		{
			if (GUI.Button(new Rect((float)(Screen.width - 100), (float)(Screen.height - 100), 100f, 100f), "ENABLED"))
			{
				PlayerPrefs.SetInt("alladsdisabled", 1);
				// Needs an object named "Player"; its GameMain takes the banner down.
				GameObject.Find("Player").SendMessage("RemoveBannerAd");
			}
		}
	}

	public void Main()
	{
	}
}

/*
 * Draws a bottom-right screen button that sends ReplaceFuelBuy to the Player object.
 */
using UnityEngine;

public class replacefuelbuybutton : MonoBehaviour {
	

void OnGUI()
{
		if (GUI.Button(new Rect (Screen.width - 100, Screen.height - 100, 100, 100), "FuelBuy vissz"))GameObject.Find("Player").SendMessage("ReplaceFuelBuy");
}

}

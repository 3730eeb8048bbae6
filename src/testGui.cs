/*
 * Draws a bottom toolbar whose selected index, kept in the static toolbarInt, triggers test
 * actions in the HUD scripts.
 */
using UnityEngine;

public class testGui : MonoBehaviour
{
	public static int toolbarInt=0;
	public GUISkin gombok;
	private string[] toolbarStrings = new string[]{" ", "1.6km", "10km", "10p", "1h", "60Kmh", "100Kmh"};
	
	void OnGUI ()
	{
		GUI.skin = gombok;
		toolbarInt = GUI.Toolbar (new Rect (0, Screen.height - Screen.height / 20f, Screen.width, Screen.height / 20f), toolbarInt, toolbarStrings);	
	}
}

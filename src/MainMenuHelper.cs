/*
 * Holds inspector references to the main menu's panels, cameras and garage object, with no
 * behaviour of its own.
 */
using UnityEngine;



public class MainMenuHelper : MonoBehaviour {

	public GameObject MainMenu;
	public GameObject Credits;
	public GameObject Coinshop;
	public GameObject GarageMenu;
	public GameObject Options;
	public GameObject ModeSelector;
	public GameObject LevelSelector;
	public GameObject Loading;

	public GameObject GarageCam;
	public GameObject MiniCam;
	public GameObject LevelTrakiCam;
	public GameObject Garage;
}

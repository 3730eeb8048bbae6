using UnityEngine;

/// <summary>
/// Holds inspector references for the in-level popup windows.
/// </summary>
public class LevelPanelHelper : MonoBehaviour
{
	public GameObject PauseWindow;
	public GameObject RestartWindow;
	public GameObject AssigmentWindow;
	public GameObject TutorialWindow;
	public GameObject FuelNeedWindow;
	public GameObject FuelBuyWindow;
	public GameObject FinishWindow;
	public GameObject RestartLevelCargoLost;
}

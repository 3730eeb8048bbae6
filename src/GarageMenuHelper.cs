/*
 * Only holds inspector-assigned references to four buttons, a message window and five labels; it
 * has no logic of its own.
 */
using UnityEngine;

public class GarageMenuHelper : MonoBehaviour
{
	public GameObject BuyButton;
	public GameObject NextButton;
	public GameObject LeftButton;
	public GameObject RightButton;
	public GameObject MessageWindow;
	
	public UILabel TrakiType;
	public UILabel TrakiSpeed;
	public UILabel TrakiCoin;
	public UILabel TrakiFuel;
	public UILabel TrakiPower;
}

/*
 * Only holds references to a fill sprite and a percent label; it has no behaviour.
 */
using UnityEngine;

public class FuelBuyWindowHelper : MonoBehaviour
{
	public UISprite FillSprite;
	public UILabel percentLabel;
}

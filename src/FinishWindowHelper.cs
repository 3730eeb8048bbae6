/*
 * Only holds inspector-assigned references to star objects and result labels; it has no behaviour.
 */
using UnityEngine;

public class FinishWindowHelper : MonoBehaviour
{
	public GameObject OneStar;
	public GameObject TwoStar;
	public GameObject TreeStar;
	public UILabel FullCargoLabel;
	public UILabel LostCargoLabel;
	public UILabel OwerallLabel;
}

/// <summary>
/// Screen anchor positions. None means no anchoring.
/// </summary>
public enum Alignment
{
	None,
	LeftTop,
	RightTop,
	LeftBot,
	RightBot,
	MiddleTop,
	MiddleBot,
}

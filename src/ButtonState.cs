/// <summary>
/// Lists three button states, numbered 0, 1 and 2 in declaration order.
/// </summary>
public enum ButtonState
{
	normal,
	hover,
	armed,
}

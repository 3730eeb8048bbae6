/// <summary>
/// GameMain.GameState values that scripts compare against.
/// </summary>
public class GM {
	public const int PLAYING = 1;
}

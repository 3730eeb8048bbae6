/*
 * Draws a texture rotated by angle around a pivot in the immediate-mode GUI, placed relative to
 * one of eight anchor points on an 854x480 virtual screen. UpdateSettings works out the virtual
 * centre and, unless useAnotherPivot is set, a pivot at that centre. Start calls it once, and
 * inside the editor OnGUI calls it every frame so inspector edits show up. OnGUI scales both
 * points to the real screen before drawing.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class GuiTextRotate : MonoBehaviour {
    public enum AlignmentScreenpoint{
        TopLeft,
        TopMiddle,
        TopRight,

        LeftMiddle,
        RightMiddle,

        BottomLeft,
        BottomMiddle,
        BottomRight
    }

    public Texture2D texture;
    public float angle;

    public AlignmentScreenpoint ScreenpointToAlign;


    private Rect rect;
    public Vector2 pivot;
    public bool useAnotherPivot;

    public Vector2 size = new Vector2(128, 128);
    public Vector2 relativePosition = new Vector2(0, 0);
    private Vector2 pos = new Vector2(0, 0);


    void Start() {
        UpdateSettings();
    }

    void UpdateSettings() {
        // The anchor is taken on the 854x480 screen the positions are authored for; OnGUI maps
        // it to the real screen.
        Vector2 vec = new Vector2(0, 0);

        switch(ScreenpointToAlign) {
            case AlignmentScreenpoint.TopLeft:
                vec = new Vector2(0, 0);
                break;
            case AlignmentScreenpoint.TopMiddle:
                vec = new Vector2(854/2, 0);
                break;
            case AlignmentScreenpoint.TopRight:
                vec = new Vector2(854, 0);
                break;
            case AlignmentScreenpoint.LeftMiddle:
                vec = new Vector2(0, 480/2);
                break;
            case AlignmentScreenpoint.RightMiddle:
                vec = new Vector2(854, 480/2);
                break;
            case AlignmentScreenpoint.BottomLeft:
                vec = new Vector2(0, 480);
                break;
            case AlignmentScreenpoint.BottomMiddle:
                vec = new Vector2(854/2, 480);
                break;
            case AlignmentScreenpoint.BottomRight:
                vec = new Vector2(854, 480);
                break;
        }

        // pos is the texture centre in virtual pixels; BottomMiddle (427, 480) with
        // relativePosition (0, -64) gives (427, 416).
        pos = vec + relativePosition;

        rect = new Rect(pos.x-size.x*0.5f, pos.y-size.y*0.5f, size.x, size.y);

        // A custom pivot keeps its inspector value and is read in virtual pixels too.
        if(!useAnotherPivot) {
            pivot = new Vector2(rect.xMin + rect.width*0.5f, rect.yMin + rect.height*0.5f);
        }
    }

	void OnGUI () {
        int virtualResX = 854;
        int virtualResY = 480;

        // On a 1708x960 screen both factors are 2.
        float changeX = ((float)Screen.width) / ((float)virtualResX);
        float changeY = ((float)Screen.height) / ((float)virtualResY);

		if(Application.isEditor) { // this is for make it update in playmode (safes some debug-time this way)
            UpdateSettings();
        }

        Matrix4x4 _oldMatrix = GUI.matrix;
        
        Vector2 piv = new Vector2(pivot.x * changeX, pivot.y * changeY);
        // Only the centre is scaled; size stays in real pixels at any resolution.
        Rect re = new Rect(pos.x * changeX - size.x*0.5f, pos.y * changeY - size.y*0.5f, size.x, size.y);

        // RotateAroundPivot changes GUI.matrix, so it is saved first and restored after drawing.
        GUIUtility.RotateAroundPivot(angle, piv);

        GUI.DrawTexture(re, texture);
        GUI.matrix = _oldMatrix;
	}
}

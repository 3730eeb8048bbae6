/*
 * Shows average frames per second in a UILabel, refreshed every updateInterval seconds and
 * color-tagged by the result.
 */
using UnityEngine;

public class FPSHUD : MonoBehaviour {
	public float updateInterval = 0.5f;
	private float accum = 0;
	private int frames = 0;
	private float timeleft;
	public UILabel fpsLabel;
	
	/// <summary> display scale </summary>
	public int displayScale = 1;
	void Awake() {
		useGUILayout = false;
	}
	
	void Start()
	{
		if (!fpsLabel) {
			Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Adds each frame's instantaneous rate. At deltaTime 0.02, 25 frames add 1250, and
		// dividing by 25 gives 50 FPS.
		accum += Time.timeScale / Time.deltaTime;
		++frames;

		if (timeleft <= 0.0) {

			// display two fractional digits (f2 format)
			float fps = accum/frames;
			string format = string.Format("{0:F2} FPS",fps);

			fpsLabel.text = format;

			// NGUI color tags show red below 10 FPS, white below 30 and black otherwise.
			if(fps < 10) {
				format = string.Format("[ff0000]{0:F2} FPS[-]",fps);

				fpsLabel.text = format;
			} else if(fps < 30) {
				format = string.Format("[ffffff]{0:F2} FPS[-]",fps);

				fpsLabel.text = format;
			} else {
				format = string.Format("[000000]{0:F2} FPS[-]",fps);
				
				fpsLabel.text = format;
			}
			// Resets the window so each reading averages only the last interval.
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}

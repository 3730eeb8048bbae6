/*
 * Connects the options screen's checkboxes and sliders. Update hides each checkbox's background
 * while it is checked and shows the sensitivity controls only when accelerometer control is on.
 * The getters and setters read or write slider values.
 */
using UnityEngine;

public class OptionsHelper : MonoBehaviour {
	public UISlicedSprite 	hqBackGround;
	public UISlicedSprite 	AccelBackGround;
	public UICheckbox 		HQ;
	public UICheckbox 		Accel;
	public UISlider MusicSlider;
	public UISlider SfxSlider;
	public UISlider SensySlider;	
	public UILabel SensyLabel;
	public UIFilledSprite SensySpriteLeft;
	public UIFilledSprite SensySpriteRight;  
	public GameObject SensySliderObj;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if( Accel ){
			if( Accel.isChecked ){
				AccelBackGround.enabled = false;
			}else{
				AccelBackGround.enabled = true;		
			}
		}
		
		if( HQ ){
			if( HQ.isChecked ){
				hqBackGround.enabled = false;
			}else{
				hqBackGround.enabled = true;		
			}
		}

		// Runs every frame, so the sensitivity controls follow the checkbox without a separate
		// change handler.
		if( Accel ){
			EnableSensitivity( Accel.isChecked );
		}
	}
	
	public void EnableSensitivity(bool enable)
	{
		SensySliderObj.SetActive(enable);
		SensyLabel.enabled = enable;
		SensySpriteLeft.enabled = enable;
		SensySpriteRight.enabled = enable;
	}
	
	/// <summary>
	/// Returns 0 when no slider is assigned; the setters likewise do nothing without one.
	/// </summary>
	public float GetMusicValue(){
		if( MusicSlider ){
			return( MusicSlider.sliderValue );
		}
		return 0.0f ;
	}

	public float GetAccelValue(){
		if( SensySlider ){
			return( SensySlider.sliderValue );
		}
		return 0.0f ;	
	}
	
	public float GetSfxValue(){
		if( SfxSlider ){
			return( SfxSlider.sliderValue );
		}
		return 0.0f ;
	}

	public void SetMusicValue(float value){
		if( MusicSlider ){
			 MusicSlider.sliderValue = value;
		}
	}

	public void SetAccelValue(float value){
		if( SensySlider ){
			 SensySlider.sliderValue = value;
		}	
	}
	
	public void SetSfxValue(float value){
		if( SfxSlider ){
			 SfxSlider.sliderValue = value;
		}
	}
}

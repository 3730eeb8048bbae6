using System;
using System.ComponentModel;

using UnityEngine;

/// <summary>
/// Simple struct to represent key:value arguments.
/// </summary>
public struct IABStruct
{
	public string _key,_val;
}

/// <summary>
/// Size of Tap Tap display ad
/// </summary>
public enum TapjoyDisplayAdSize
{
	/// <summary>
	/// The Description attribute holds each size's width x height in pixels.
	/// </summary>
	[Description("320x50")]
	SIZE_320X50,
	
	[Description("640x100")]
	SIZE_640X100,
	
	[Description("768x90")]
	SIZE_768X90
};

/// <summary>
/// Type of Tapjoy view
/// </summary>
public enum TapjoyViewType
{
	/// <summary>
	/// The kinds of Tapjoy view.
	/// </summary>
	OFFERWALL,
	FULL_SCREEN_AD,
	VIDEO_AD
};

/*
 * Drives one level-select button. initButton reads the level number from the label and copies
 * unlock state, star count and selection from GameMain.LevelHaulage. A click marks that level
 * selected and notifies the parent object, and OnGUI keeps exactly one of ten background objects
 * active to match. initButton has to run before a click or UpdateButton, because buttonNumber
 * starts at 0 and would index entry -1.
 */
using System;
using UnityEngine;

public class LevelSelectorButton : MonoBehaviour
{
	public GameObject BgLocked;
	public GameObject BgLockedSel;
	public GameObject Bg01;
	public GameObject Bg01Sel;
	public GameObject Bg02;
	public GameObject Bg02Sel;
	public GameObject Bg0;
	public GameObject Bg0Sel;
	public GameObject Bg03;
	public GameObject Bg03Sel;
	/// <summary>
	/// Unlocked state; when false, only the two locked backgrounds are ever shown.
	/// </summary>
	public bool bEnabled;
	/// <summary>
	/// Star count; only 0 to 3 have a background, and any other value leaves the current
	/// backgrounds as they are while unlocked.
	/// </summary>
	public int mstarnum;
	public bool bSelected;
	public UILabel numLabel;
	public GameMain gMain;
	public int buttonNumber;
	
	public GameObject ParentObj;

	public LevelSelectorButton()
	{
	}

	private void Start()
	{
		// Every UIButtonMessage on this object is pointed at SetUnSelectState here, so any target
		// or function name set in the inspector is replaced.
		UIButtonMessage[] components = base.GetComponents<UIButtonMessage>();
		for (int i = 0; i < components.Length; i++)
		{
			UIButtonMessage buttonMessage = components[i];
			buttonMessage.target = base.gameObject;
			buttonMessage.functionName = "SetUnSelectState";
		}
	}

	/// <summary>
	/// Runs on each GUI event, not once per frame, and reapplies the active states every time. The
	/// choice goes bEnabled first, then bSelected, then mstarnum, so a locked button shows BgLocked
	/// or BgLockedSel whatever its star count.
	/// </summary>
	private void OnGUI()
	{
		
			if (this.bEnabled)
			{
				if (this.bSelected)
				{
					switch (this.mstarnum)
					{
					// Zero stars uses the Bg0 pair.
					case 0:
						this.BgLocked.SetActive(false);
						this.BgLockedSel.SetActive(false);
						this.Bg01.SetActive(false);
						this.Bg01Sel.SetActive(false);
						this.Bg02.SetActive(false);
						this.Bg02Sel.SetActive(false);
						this.Bg0.SetActive(false);
						this.Bg0Sel.SetActive(true);
						this.Bg03.SetActive(false);
						this.Bg03Sel.SetActive(false);
						break;
					case 1:
						this.BgLocked.SetActive(false);
						this.BgLockedSel.SetActive(false);
						this.Bg01.SetActive(false);
						this.Bg01Sel.SetActive(true);
						this.Bg02.SetActive(false);
						this.Bg02Sel.SetActive(false);
						this.Bg0.SetActive(false);
						this.Bg0Sel.SetActive(false);
						this.Bg03.SetActive(false);
						this.Bg03Sel.SetActive(false);
						break;
					case 2:
						this.BgLocked.SetActive(false);
						this.BgLockedSel.SetActive(false);
						this.Bg01.SetActive(false);
						this.Bg01Sel.SetActive(false);
						this.Bg02.SetActive(false);
						this.Bg02Sel.SetActive(true);
						this.Bg0.SetActive(false);
						this.Bg0Sel.SetActive(false);
						this.Bg03.SetActive(false);
						this.Bg03Sel.SetActive(false);
						break;
					case 3:
						this.BgLocked.SetActive(false);
						this.BgLockedSel.SetActive(false);
						this.Bg01.SetActive(false);
						this.Bg01Sel.SetActive(false);
						this.Bg02.SetActive(false);
						this.Bg02Sel.SetActive(false);
						this.Bg0.SetActive(false);
						this.Bg0Sel.SetActive(false);
						this.Bg03.SetActive(false);
						this.Bg03Sel.SetActive(true);
						break;
					}
				}
				else
				{
					switch (this.mstarnum)
					{
					case 0:
						this.BgLocked.SetActive(false);
						this.BgLockedSel.SetActive(false);
						this.Bg01.SetActive(false);
						this.Bg01Sel.SetActive(false);
						this.Bg02.SetActive(false);
						this.Bg02Sel.SetActive(false);
						this.Bg0.SetActive(true);
						this.Bg0Sel.SetActive(false);
						this.Bg03.SetActive(false);
						this.Bg03Sel.SetActive(false);
						break;
					case 1:
						this.BgLocked.SetActive(false);
						this.BgLockedSel.SetActive(false);
						this.Bg01.SetActive(true);
						this.Bg01Sel.SetActive(false);
						this.Bg02.SetActive(false);
						this.Bg02Sel.SetActive(false);
						this.Bg0.SetActive(false);
						this.Bg0Sel.SetActive(false);
						this.Bg03.SetActive(false);
						this.Bg03Sel.SetActive(false);
						break;
					case 2:
						this.BgLocked.SetActive(false);
						this.BgLockedSel.SetActive(false);
						this.Bg01.SetActive(false);
						this.Bg01Sel.SetActive(false);
						this.Bg02.SetActive(true);
						this.Bg02Sel.SetActive(false);
						this.Bg0.SetActive(false);
						this.Bg0Sel.SetActive(false);
						this.Bg03.SetActive(false);
						this.Bg03Sel.SetActive(false);
						break;
					case 3:
						this.BgLocked.SetActive(false);
						this.BgLockedSel.SetActive(false);
						this.Bg01.SetActive(false);
						this.Bg01Sel.SetActive(false);
						this.Bg02.SetActive(false);
						this.Bg02Sel.SetActive(false);
						this.Bg0.SetActive(false);
						this.Bg0Sel.SetActive(false);
						this.Bg03.SetActive(true);
						this.Bg03Sel.SetActive(false);
						break;
					}
				}
			}
			else if (this.bSelected)
			{
				this.BgLocked.SetActive(false);
				this.BgLockedSel.SetActive(true);
				this.Bg01.SetActive(false);
				this.Bg01Sel.SetActive(false);
				this.Bg02.SetActive(false);
				this.Bg02Sel.SetActive(false);
				this.Bg0.SetActive(false);
				this.Bg0Sel.SetActive(false);
				this.Bg03.SetActive(false);
				this.Bg03Sel.SetActive(false);
			}
			else
			{
				this.BgLocked.SetActive(true);
				this.BgLockedSel.SetActive(false);
				this.Bg01.SetActive(false);
				this.Bg01Sel.SetActive(false);
				this.Bg02.SetActive(false);
				this.Bg02Sel.SetActive(false);
				this.Bg0.SetActive(false);
				this.Bg0Sel.SetActive(false);
				this.Bg03.SetActive(false);
				this.Bg03Sel.SetActive(false);
			}
		
	
	}

	public void UpdateButton()
	{
		// Level numbers start at 1 while LevelHaulage is indexed from 0, so button 5 reads entry
		// 4. Only unlock state and stars are refreshed here, not selection.
		int index = this.buttonNumber - 1;
		if (this.gMain)
		{
			this.bEnabled = this.gMain.LevelHaulage[index].isUnlocked();
			this.mstarnum = this.gMain.LevelHaulage[index].GetStarNum();
		}
	}

	public void initButton(GameMain _gMain,GameObject _parentObj)
	{
		this.gMain = _gMain;
		this.ParentObj=_parentObj;
		if (this.gMain)
		{
			// Label text must be a plain integer: Convert.ToInt32 throws FormatException
			// otherwise, and null text gives 0.
			this.buttonNumber = Convert.ToInt32(this.numLabel.text);
			int index = this.buttonNumber - 1;
			this.bEnabled = _gMain.LevelHaulage[index].isUnlocked();
			this.mstarnum = _gMain.LevelHaulage[index].GetStarNum();
			// Selection is copied only here, so later UpdateButton calls never change it.
			this.bSelected = _gMain.LevelHaulage[index].bSelected;
		}
	}

	/// <summary>
	/// Despite the name, marks this level selected in GameMain and locally, then sends
	/// ButtonClicked with this button's GameObject to the parent. Nothing happens while gMain is
	/// unset.
	/// </summary>
	private void SetUnSelectState()
	{
		int index = this.buttonNumber - 1;
		if (this.gMain)
		{
			this.gMain.LevelHaulage[index].bSelected = true;
			this.gMain.LevelHaulage[index].bOldSelectedSate = true;
			this.bSelected = true;
			if(this.ParentObj)
			{
				this.ParentObj.SendMessage("ButtonClicked",this.gameObject);
			}
		}
	}
}

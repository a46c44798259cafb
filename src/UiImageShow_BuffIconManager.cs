/*
 * Shows a unit's buffs as a fixed row of icons during combat. Each frame it collects the distinct
 * buff IDs from the unit's buffsUIList in first-seen order, names the first icons after them and
 * hides the rest. Outside combat, when inactive, or when the unit is dead or missing, all icons
 * are hidden.
 */
using System.Collections.Generic;
using UnityEngine;

public class UiImageShow_BuffIconManager : MonoBehaviour
{
	public BattleMain BattleManager;

	public BaseUnit _Unit;

	public ClCamera clcamera;

	public bool bactive = true;

	public bool bshow = true;

	public List<UISprite> _bufficons = new List<UISprite>();

	public List<BuffUIID> _buffuiIDs = new List<BuffUIID>();

	private void Update()
	{
		if (BattleManager.BATTLESTATE != EBattleState.BS_COMBAT)
		{
			for (int i = 0; i < _bufficons.Count; i++)
			{
				_bufficons[i].alpha = 0f;
			}
		}
		else if (bactive)
		{
			// bshow is cleared and restored within this block, so only a false value set elsewhere
			// skips the refresh.
			if (bshow && _Unit != null && _Unit.unitState != EUnitState.US_DEAD)
			{
				bshow = false;
				_buffuiIDs.Clear();
				foreach (BuffUIData buffsUI in _Unit.buffsUIList)
				{
					bool flag = false;
					foreach (BuffUIID _buffuiID in _buffuiIDs)
					{
						if (_buffuiID == buffsUI.buffuiID)
						{
							flag = true;
							break;
						}
					}
					if (!flag)
					{
						_buffuiIDs.Add(buffsUI.buffuiID);
					}
				}
				// Example: buffs A, B, A give IDs A, B, so icons 0 and 1 show and the rest go
				// transparent; IDs beyond the icon count are not shown.
				for (int k = 0; k < _bufficons.Count; k++)
				{
					if (k < _buffuiIDs.Count)
					{
						_bufficons[k].alpha = 1f;
						_bufficons[k].spriteName = _buffuiIDs[k].ToString();
					}
					else
					{
						_bufficons[k].alpha = 0f;
					}
				}
				bshow = true;
			}
			else
			{
				for (int j = 0; j < _bufficons.Count; j++)
				{
					_bufficons[j].alpha = 0f;
				}
			}
		}
		else if (bshow && _Unit != null)
		{
			bshow = false;
			for (int l = 0; l < _bufficons.Count; l++)
			{
				_bufficons[l].alpha = 0f;
			}
			bshow = true;
		}
	}
}

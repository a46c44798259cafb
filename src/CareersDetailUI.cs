/*
 * Shows one career's icon, rebuilt from the stored ID, and on click opens the shared detail
 * manager for that career.
 */
using UnityEngine;

public class CareersDetailUI : MonoBehaviour
{
	public CareersDetailUIManager _careersDetailUIMana;

	public EUnitID UnitID;

	public UISprite Uniticon;

	public void Set(EUnitID _UnitID)
    {
		UnitID = _UnitID;
        Rebuild();
    }

    public void Rebuild()
    {
		Uniticon.spriteName = CharactorUI.ConvertUI(UnitID);
    }

	public void OnClick()
	{
		_careersDetailUIMana.gameObject.SetActiveRecursively(true);
		_careersDetailUIMana.Set(UnitID);
	}
}

/*
 * Rolls the rewards for opened gifts, adds them to the player's key and essence totals, saves
 * them, and shows them in a one-item or two-item result panel. OnOpen resets the panel, Set rolls
 * and saves, and Set ends by calling Rebuild to draw the result.
 */
using UnityEngine;

public class FriendGiftOpen : MonoBehaviour 
{
	public GameObject fist;
	public Transform fist_0;

	public GameObject twice;
	public Transform twice_0;
	public Transform twice_1;

	/// <summary>
	/// Rewards from the last Set call, kept so Rebuild can draw them.
	/// </summary>
	int key_result = 0;
	int essence_result = 0;

	public void OnOpen()
	{
		key_result = 0;
		essence_result = 0;

		fist.SetActiveRecursively(false);
		twice.SetActiveRecursively(false);
	}

	public void Set(int gift_Count)
	{
		key_result = 0;
		essence_result = 0;

		// Each gift is a coin flip, because the int overload Random.Range(0, 2) returns 0 or 1. A
		// 1 gives 5 keys and a 0 gives 100 essence. Example: 3 gifts rolling 1, 0, 0 give
		// key_result 5 and essence_result 200.
		for(int i = gift_Count; i > 0; i --)
		{
			bool 	isKey = (Random.Range(0,2) == 1 ? true : false);

			if(isKey)
			{
				key_result +=5;
			}
			else
			{
				essence_result += 100;
			}
		}

		PlayerData.instance.key 									+= key_result;
		KeyManager.instance.bRebuild = true;
		KeyManager.instance.bRebuildAnim = true;
		

		PlayerData.instance.current_Essence 	   					+= essence_result;
		EssenceManager.instance.Rebuild();


		PlayerData.instance.Achivement_value[(int)AchivementID.EssenceAddictive]   += essence_result;
		
		if(essence_result > 0)
		{
			if(GameMain.instance.bNetworkPlayerData)
				PlayerData.instance.Save_Achvmnt_EssenceAddictive_NET();
			else
				PlayerData.instance.Save_One_Achivement(AchivementID.EssenceAddictive);

			PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.EssenceAddictive);
		}
		
		// Keys are saved as the new total, while essence is saved as the amount just added.
		if(GameMain.instance.bNetworkPlayerData)
		{
			if(key_result > 0)
			{
				Singleton<MDNetwork>.Instance.WebRequestSaveKey(PlayerData.instance.key);
			}

			if(essence_result > 0)
			{
				PlayerData.instance.Save_Essence_NET(essence_result);
			}
		}
		else
		{
			if(key_result > 0)
			{
				PlayerData.instance.Key_Save();
			}
			
			if(essence_result > 0)
			{
				PlayerData.instance.Save_Essence();
			}
		}

		Rebuild();
	}

	public void Rebuild()
	{
		// If either reward is zero, the single panel shows the other one. With gift_Count 0 both
		// are zero, and the panel shows +0 essence.
		if(key_result == 0 || essence_result == 0)
		{
			fist.SetActiveRecursively(true);
			twice.SetActiveRecursively(false);

			UISprite IconSprite = Utilities.FindComponent<UISprite>(fist_0, "icon");
			UILabel ValLable = Utilities.FindComponent<UILabel>(fist_0, "val");

			if(key_result == 0)
			{
				IconSprite.transform.localScale = new Vector3(1.1732f, 1.46f, 0.014f);
				IconSprite.spriteName = "essence-icon";
				ValLable.text = "+" + essence_result.ToString();
			}
			else if(essence_result == 0)
			{
				IconSprite.transform.localScale = new Vector3(0.8715f, 1.46f, 0.014f);
				IconSprite.spriteName = "key";
				ValLable.text = "+" + key_result.ToString();
			}
		}
		else
		{
			fist.SetActiveRecursively(false);
			twice.SetActiveRecursively(true);

			UISprite IconSprite_essence = Utilities.FindComponent<UISprite>(twice_0, "icon");
			UILabel ValLable_essence = Utilities.FindComponent<UILabel>(twice_0, "val");
			IconSprite_essence.transform.localScale = new Vector3(1.1732f, 1.46f, 0.014f);
			IconSprite_essence.spriteName = "essence-icon";
			ValLable_essence.text = "+" + essence_result.ToString();

			UISprite IconSprite_key = Utilities.FindComponent<UISprite>(twice_1, "icon");
			UILabel ValLable_key = Utilities.FindComponent<UILabel>(twice_1, "val");
			IconSprite_key.transform.localScale = new Vector3(0.8715f, 1.46f, 0.014f);
			IconSprite_key.spriteName = "key";
			ValLable_key.text = "+" + key_result.ToString();
		}
	}

	public void OnClose()
	{
		gameObject.SetActiveRecursively(false);
	}
}

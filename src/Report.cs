/*
 * Shows a gold report that closes itself after ten seconds. Set stores the amounts, sets
 * PlayerData's Reportmode, draws the labels and starts the countdown that Update runs down.
 * OnClose, also reached through the panel-depth interface, clears the timer and Reportmode and
 * deactivates the panel.
 */
using UnityEngine;

public class Report : MonoBehaviour, IpanelDepthManager
{
	
	public int				tax_addgold;
	public int				salary_subgold;
	public int				bandit_subgold;

	
	public	int			add_val;
	public int			sub_val;	
	


	public int		sum_val;

	public Transform tax_add_transform;
	public Transform salary_sub_transform;
	public GameObject bandit_sub_Obj;
	public UILabel bandit_label;

	public UILabel sum_label;
	
	public float WaitTimeTick;
	float WaitTime=10f;
	
	
	
	public void Set(int _tax_addgold, int _etc_addgold, int _salary_subgold, int _etc_subgold, int _banditEffect)
	{
		PlayerData.instance.Reportmode=true;
		tax_addgold=_tax_addgold;
		salary_subgold=_salary_subgold;
		bandit_subgold=_banditEffect;

		
		// The total uses only tax and salary, so tax 500 and salary 200 give 300; the bandit
		// amount is shown on its own row.
		sum_val = tax_addgold - salary_subgold;
		
		Rebuild();
		
		
		WaitTimeTick=WaitTime;
	}
	
	
	void Update()
	{
		
		// While the timer is zero Update does nothing, so the countdown runs only after Set, and
		// OnClose setting it to zero stops it.
		if(WaitTimeTick>0)
		{
			WaitTimeTick-=Time.deltaTime;
			
			if(WaitTimeTick <=0)
			{
				WaitTimeTick=0;
				
				OnClose();
			}
		}
	}
	
	public void Rebuild()
	{
		Utilities.FindComponent<UILabel>(tax_add_transform, "val").text=tax_addgold.ToString();
		Utilities.FindComponent<UILabel>(salary_sub_transform, "val").text=salary_subgold.ToString();
		
		if(sum_val >= 0)
		{
			sum_label.text=sum_val.ToString();
		}
		else
		{
			sum_label.text=sum_val.ToString();
		}


		// The bandit row appears only during an outbreak.
		if(PlayerData.instance.BanditOutbreak)
		{
			bandit_sub_Obj.gameObject.SetActiveRecursively(true);
			bandit_label.text=bandit_subgold.ToString();
		}
		else
		{
			bandit_sub_Obj.gameObject.SetActiveRecursively(false);

		}
	}
	
	
	public void OnClose()
	{
		WaitTimeTick=0;
		
		PlayerData.instance.Reportmode=false;
		
		
		gameObject.SetActiveRecursively(false);
		
	}
	
	
	
	
	///////////////////////////////////////
	///panelDepthManager
	public void CloseOrBack_SendMessage()
	{
		OnClose();
	}
	
	public GameObject GetGameobject()
	{
		return this.gameObject;		
	}	
}

using UnityEngine;
using System;
using System.Collections.Generic;

public class MachineStarPig : MonoBehaviour {
	/* 인스펙터에서 설정되는 변수 리스트 */
	private const int MACHINE_STARPIG_DISPLAY_COUNT = 3;
	
	// 1.8. 성장 관련 개편
	public Machine m_machine;
	// 아이템 배열
	Item_MachineStarPig[] m_itemStarPigArr = new Item_MachineStarPig[MACHINE_STARPIG_DISPLAY_COUNT];
	
	// 동료 리스트
	private Dictionary<int, List<object>> m_pigInfoDic = new Dictionary<int, List<object>>();
	
	// 고용 화면에서 사용하는 변수들
	private int m_currentPage_Summon		= 1;
	private int m_FirstPage_Summon;
	private int m_LastPage_summon;
	private int m_totalPage_Summon;
	
	/// <summary>
	/// Rebuilds the list every time the panel is shown, so newly unlocked companions appear.
	/// </summary>
	private void OnEnable () {
		Init();
	}
	
	public void Init()
	{
		InitUI();
		
		m_pigInfoDic = new Dictionary<int, List<object>>();
		
		// 해금 상태만 리스트에 추가해준다.
		int index = 0;
		// PlayerData keys are taken as 1..Count with no gaps; a missing key throws.
		for(int i = 0;  i < PlayerData.instance.m_StarPigInfoDic.Count;  i++)
		{
			List<object> starPignInfoList = PlayerData.instance.m_StarPigInfoDic[i+1];
			object openState = starPignInfoList[1];
			
			// Appends the zero-based save index as element 2, which AddStarPig reads back. The
			// shared PlayerData list is changed, so each Init adds one more element.
			object indexNum = new int();
			indexNum = i;
			starPignInfoList.Add(indexNum);
			// 오픈상태인 경우 추가.
			if( Convert.ToInt32(openState) >= 100 )
			{
				m_pigInfoDic.Add(index, starPignInfoList);
				
				index++;
			}		
		}
		
		// 총 용병 페이지 및 페이지에 뿌릴 용병들
		m_totalPage_Summon = Mathf.CeilToInt( m_pigInfoDic.Count / ( MACHINE_STARPIG_DISPLAY_COUNT * 1.0f) );
		
		AddStarPig(0, MACHINE_STARPIG_DISPLAY_COUNT-1, m_pigInfoDic);
	}
	
	// 1.8. 성장 관련 개편
	private void AddStarPig( int _firstPage, int _lastPage, Dictionary<int, List<object>> _starPigList )
	{
		// UITexture 아이콘 비우기
		for(int i = 0;  i < MACHINE_STARPIG_DISPLAY_COUNT;  i++)
		{
			// Array slot is the list index modulo 3, so list items 3, 4, 5 fill slots 0, 1, 2.
			int indexArr = i % MACHINE_STARPIG_DISPLAY_COUNT;
			m_itemStarPigArr[indexArr].AcitveStarObject(false);
		}
		
		// Indexes missing from the list, such as on a short last page, leave their slot hidden.
		for(int i = _firstPage;  i <= _lastPage;  i++)
		{
			int indexArr = i % MACHINE_STARPIG_DISPLAY_COUNT;
			
			if( _starPigList.ContainsKey(i) )
			{
				m_itemStarPigArr[indexArr].AcitveStarObject(true);
				
				int _pigIndex = Convert.ToInt32( _starPigList[i][0] );
				int _openState = Convert.ToInt32( _starPigList[i][1] );
				int _saveIndex = Convert.ToInt32( _starPigList[i][2] );
				m_itemStarPigArr[indexArr].Init( _pigIndex,  _openState,  _saveIndex );	
			}
			else
			{
				m_itemStarPigArr[indexArr].AcitveStarObject(false);
			}
		}
	}
	
	private void InitUI()
	{
		// GameObject가 활성된 상태에서 Label에 Setting을 해주어야만, Atals Font에 localally 적용된 폰트가
		// 정상적으로 입혀진 채로 출력이됨.
		for(int i = 0;  i < m_itemStarPigArr.Length;  i++)
		{
			if( transform.FindChild( "Charactor_" + (i+1) ) )
			{
				Item_MachineStarPig itemStarPig = transform.gameObject.transform.FindChild("Charactor_" + (i+1)).gameObject.GetComponent<Item_MachineStarPig>();
				
				m_itemStarPigArr[i] = itemStarPig;
				m_itemStarPigArr[i].AcitveStarObject(false);
			}
		}
	}
	
	
	#region OnClick Event Methods -------------------------------------------------------
	public void OnClickLeft()
	{
		// 이전 페이지 설정
		if(m_currentPage_Summon != 1)
		{
			this.m_currentPage_Summon--;
		}
		else
		{
			return;
		}
		
		AddStarPig(LeftPage, RightPage, m_pigInfoDic);
	}
	
	public void OnClickRight()
	{
		// 다음 페이지 설정
		if(m_currentPage_Summon != m_totalPage_Summon)
		{
			this.m_currentPage_Summon++;
		}
		else
		{
			return;
		}
		
		AddStarPig(LeftPage, RightPage, m_pigInfoDic);
	}
			
	#endregion 
	
	#region Get/Set Methods -----------------------------------------------------------
	
	/// <summary>
	/// 현재 선택된 용병이 표시되는 맨 왼쪽 index
	/// </summary>
	public int LeftPage
	{
		get
		{
			// Page 2 starts at list index 3.
			this.m_FirstPage_Summon = MACHINE_STARPIG_DISPLAY_COUNT * (this.m_currentPage_Summon-1);
			
			return this.m_FirstPage_Summon;
		}
	}
	
	/// <summary>
	/// 현재 선택된 용병이 표시되는 맨 오른쪽 index
	/// </summary>
	public int RightPage
	{
		get
		{
			if( this.m_currentPage_Summon == this.m_totalPage_Summon )
			{
				// The last page ends at the final entry: with 7 entries, page 3 covers index 6 to
				// 6.
				this.m_LastPage_summon = ( m_pigInfoDic.Count ) - 1;
			}
			else
			{
				this.m_LastPage_summon = (MACHINE_STARPIG_DISPLAY_COUNT * this.m_currentPage_Summon) - 1;
			}
			
			return this.m_LastPage_summon;
		}
	}
	#endregion
}

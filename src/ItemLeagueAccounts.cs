/*
 * Shows a point count on a league reward row. Except on the league definition page, it hides the
 * background and shows the star sprite only when _isStar is set.
 */
using UnityEngine;

public class ItemLeagueAccounts : MonoBehaviour 
{
	UISprite	m_SpriteBg;
	UISprite	m_SpriteHonor;
	UILabel	m_LabelPoint;

	string m_name;
	int 	m_point;

	public void Init(int _pointNum, bool _isStar, bool _isLeagueDefinePage = false)
	{
		m_name	= this.gameObject.name;
		m_point	= _pointNum;
		
		// The label is looked up on every Init call rather than cached.
		m_LabelPoint = transform.FindChild("Label_HonorPoint").GetComponent<UILabel>();

		m_LabelPoint.text = m_point.ToString();

		// league 라벨 별 이미지 변경... 랭킹 보상에서만.. //
		if(_isLeagueDefinePage == false)
		{
			m_SpriteBg = transform.FindChild("BG").GetComponent<UISprite>();
			m_SpriteBg.gameObject.SetActive(false);
			
			m_SpriteHonor = transform.FindChild("Sprite_star").GetComponent<UISprite>();
			bool m_isActive = _isStar ? true : false;
			m_SpriteHonor.gameObject.SetActive(m_isActive);

		}
	}
}

/*
 * Displays the player's honor points in a label and animates changes to them. Init hooks two
 * MDNetwork callbacks: a finished save triggers a reload, and a loaded value goes to the label.
 * SetHonorPointForAnimation spawns the gain effect and sets a target. Update then counts the label
 * toward that target and, on arrival, stores it in PlayerData.
 */
using UnityEngine;

public class HonorManager : Singleton<HonorManager>{
	
	private
	UILabel			m_LabelValue;

    public
	GameObject		m_gain_Effect;

	GameObject		m_effectObj;

	int m_currentHonorPoint;
	int m_deltaHonorPoint;
	bool m_isAddHonorPoint;
	bool m_isHonorEffectAnim;
	float m_honorSumTime;
	float m_honorAddSpeed = 300.0f;
	

	void Awake()
	{
		Init ();
	}

	public override void Init ()
	{
		Singleton<MDNetwork>.Instance.HonorSave = new MDNetwork.Callback_HonorSave(RequestHonorLoad);
		Singleton<MDNetwork>.Instance.HonorPointLoad = new MDNetwork.Callback_HonorLoad(SetHonorPoint);

		InitUI ();
		InitVariable ();
	}

	void InitUI()
	{
		if (m_LabelValue == null) {
			m_LabelValue = transform.FindChild("val_label").GetComponent<UILabel>();
		
		}
	}

	void InitVariable()
	{
		m_LabelValue.text = PlayerData.instance.honor.ToString ();


	}

	public void SetHonorPoint( int _honor )
	{
		m_LabelValue.text = _honor.ToString ();
	}

	public void SetHonorPointForAnimation( int _curHonor, int _deltaHonor, bool _isAdd = false)
	{
		m_effectObj = NGUITools.AddChild (this.gameObject, m_gain_Effect);

		m_effectObj.transform.localPosition = new Vector3 (0, 0, -1);

		m_isHonorEffectAnim = true;

		m_currentHonorPoint = _curHonor;
		// Despite its name, m_deltaHonorPoint holds the target total: 1000 plus 150 gives 1150, or
		// 850 when subtracting.
		m_deltaHonorPoint = _isAdd == true? m_currentHonorPoint + _deltaHonor : m_currentHonorPoint - _deltaHonor;
		m_isAddHonorPoint = _isAdd;
	}

	void Update()
	{
		if( m_isHonorEffectAnim )
		{
			if( m_isAddHonorPoint )
			{
				m_honorSumTime += Time.deltaTime;

				// Counts 300 per second from the start value, so a change of 150 finishes after
				// 0.5 seconds. The last frame can overshoot, which is why the label is then set to
				// the exact target.
				int valueToAdd = (int)( m_honorAddSpeed * m_honorSumTime );
				m_LabelValue.text = (valueToAdd + m_currentHonorPoint).ToString ();

				if( (valueToAdd + m_currentHonorPoint) >= m_deltaHonorPoint )
				{
					PlayerData.instance.honor = m_deltaHonorPoint;
					m_LabelValue.text = m_deltaHonorPoint.ToString ();
					m_honorSumTime = 0.0f;
					m_isHonorEffectAnim = false;
				}
			}
			else
			{
				m_honorSumTime += Time.deltaTime;
				
				int valueToAdd = (int)( m_honorAddSpeed * m_honorSumTime );
				m_LabelValue.text = (m_currentHonorPoint - valueToAdd).ToString ();
				
				if( m_currentHonorPoint - valueToAdd <= m_deltaHonorPoint)
				{
					PlayerData.instance.honor = m_deltaHonorPoint;
					m_LabelValue.text = m_deltaHonorPoint.ToString ();
					m_honorSumTime = 0.0f;
					m_isHonorEffectAnim = false;
				}
			}

		}
	}

	public void RequestHonorLoad()
	{
		Singleton<MDNetwork>.Instance.WebRequestHonorLoad ();
	}

	/// <summary>
	/// Sends the stored honor total together with the change.
	/// </summary>
	public void RequestHonorSave( int _deltaHonor )
	{
		Singleton<MDNetwork>.Instance.WebRequestHonorSave (PlayerData.instance.honor, _deltaHonor);
	}

	public void OnClick()
	{
	}
	
}

using UnityEngine;

public class UIScrollIcon : MonoBehaviour {		
	private Vector3 m_vParebtDefaultSize;
	private Vector3 m_vParentSize;
	
	public Vector2 m_IconSize;
	public Vector2 m_IconRealSize;
	private Vector3 m_vCenter;
	
	public EMScrollDir m_ScrollDir;
	UISprite m_sprIcon;
	UISlicedSprite m_sprParent;
	// Use this for initialization
	void Awake () 
	{
		m_sprIcon = this.transform.GetComponent<UISprite>();
		m_sprParent = this.transform.parent.GetComponent<UISlicedSprite>();
		
	}
	void Start()
	{
		m_vParebtDefaultSize = this.transform.parent.localScale;
		
		m_vCenter = (this.transform.parent.collider as BoxCollider).center;
		
		this.transform.localPosition = new Vector3(  (m_vCenter.x), (m_vCenter.y), 0 );
		m_vParentSize = this.transform.parent.localScale;
		// Dividing by the parent's scale keeps the icon's on-screen size fixed: icon 32 under
		// parent 128 gives local scale 0.25. Max(1, …) leaves scales below 1 unchanged.
		this.transform.localScale =  new Vector3(m_IconSize.x/Mathf.Max(1, m_vParentSize.x), m_IconSize.y/Mathf.Max(1, m_vParentSize.y), 1);
		
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// While the parent is effectively invisible, the icon is hidden too.
		if(m_sprParent.alpha > 0.001f)
		{
			m_vParentSize = this.transform.parent.localScale;
			// Compared to hundredths, so scale changes under 0.01 don't rescale. Alpha is
			// refreshed when the scale changes or no longer matches the parent's.
			if((int)(m_vParentSize.x*100) != (int)(m_vParebtDefaultSize.x*100) || (int)(m_vParentSize.y*100) != (int)(m_vParebtDefaultSize.y*100) || m_sprIcon.alpha != m_sprParent.alpha)
			{
				this.transform.localScale =  new Vector3(m_IconSize.x/Mathf.Max(1, m_vParentSize.x), m_IconSize.y/Mathf.Max(1, m_vParentSize.y), 1);
				
				if(m_ScrollDir == EMScrollDir.Horizontal)
				{
					// Shown only when the parent exceeds the icon's real size along the scroll
					// axis.
					if(m_vParentSize.x > m_IconRealSize.x)
					{
						m_sprIcon.alpha = m_sprParent.alpha;
					}
					else
					{
						m_sprIcon.alpha = 0;
					}
				}
				else
				{
					if(m_vParentSize.y > m_IconRealSize.y)
					{
						m_sprIcon.alpha = m_sprParent.alpha;
					}
					else
					{
						m_sprIcon.alpha = 0;
					}
				}
			}
			
			// Compare against this frame next time, so only changes are acted on.
			m_vParebtDefaultSize = this.transform.parent.localScale;
		}
		else
		{
			m_sprIcon.alpha = 0;
		}
	}
}

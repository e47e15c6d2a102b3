using UnityEngine;

/// <summary>
/// An activity tab that restyles itself whenever TagActivity is assigned and opens that activity's
/// details on click. A non-null activity shows the tab and picks a sprite pair by type; null hides
/// it by zero scale.
/// </summary>
public class OpenActivityTagScript : MonoBehaviour {
	public UISprite m_tagBg;
	public UISprite m_tagClick;
	public UICheckbox m_checkbox;
	
	private ActivityYYNew _tagActivity;
	
	public ActivityYYNew TagActivity{
		get{
			return _tagActivity;
		}
		set{
			_tagActivity = value;
			UpdateTagSprite();
		}
	}
	
	void UpdateTagSprite(){
		if(_tagActivity != null){
			transform.localScale = Vector3.one;
			// Types not listed keep their earlier sprite names, but MakePixelPerfect still runs.
			switch(_tagActivity.m_activityType){
			case ActivityTypeNew.MARKETACTIVITYTYPE_OPENSERVER_LEVELUPKING:
				m_tagBg.spriteName = "shenmochongjiwang1";
				m_tagClick.spriteName = "shenmochongjiwang";
				
				break;
			case ActivityTypeNew.MARKETACTIVITYTYPE_OPENSERVER_POWERKING:
				m_tagBg.spriteName = "shenmozhanliwang1";
				m_tagClick.spriteName = "shenmozhanliwang";
				break;
			case ActivityTypeNew.JINGJIDAREN:
				m_tagBg.spriteName = "jingjidaren1";
				m_tagClick.spriteName = "jingjidaren";
				break;
			}
			m_tagBg.MakePixelPerfect();
			m_tagClick.MakePixelPerfect();
			
		}else{
			transform.localScale = Vector3.zero;
		}
	}
	
	void OnClick(){
		OpenActivityManager.Get().m_Board.ShowDetail(_tagActivity);
	}
}

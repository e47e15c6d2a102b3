/*
 * Plays the Boom sprite sequence from the shared atlas a set number of times, then destroys its
 * own GameObject. Update counts one loop each time the sprite name reaches the last frame and
 * resets it to frame 1. Disabling the object also destroys it.
 */
using UnityEngine;

public class baozhaAnimation : MonoBehaviour {

    public UISprite m_sprite;
    public UISpriteAnimation m_animation;

    public int m_spriteNum;
    public string m_endName;

    public int m_PlayTimesCur;
    public int m_playTimesMax = 1;

	// Use this for initialization
	void Start () {
        m_animation = this.gameObject.AddComponent<UISpriteAnimation>();
        m_sprite = this.gameObject.GetComponent<UISprite>();
        m_sprite.atlas = GameUI.Get().m_PubTuPoAtlas;
        m_animation.namePrefix = "Boom";
        m_sprite.spriteName = "Boom1";
        m_spriteNum = 5;
        m_endName = m_animation.namePrefix + m_spriteNum.ToString();
        // Copied from m_playTimesMax in Start, so the value at that moment sets the loop count;
        // with 0 or less, the first Update destroys the object.
        m_PlayTimesCur = m_playTimesMax;
        m_animation.framesPerSecond = 8;
	}
	
	// Update is called once per frame
	void Update () {
        if (m_sprite.spriteName == m_endName)
        {
            m_sprite.spriteName = m_animation.namePrefix + "1" ;
            m_PlayTimesCur--;
        }

        if (m_PlayTimesCur <= 0)
        {
           Release();
        }
	}

    public void Release()
    {
        Destroy(this.gameObject);
    }

    void OnDisable()
    {
        Release();
    }
}

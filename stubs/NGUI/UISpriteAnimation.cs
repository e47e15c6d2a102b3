// Part of the replacement for the NGUI 2.x library: UISpriteAnimation, which steps a sprite through the atlas's sprites named with a prefix.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    int mFPS = 30;
    string mPrefix = "";
    bool mLoop = true;

    UISprite mSprite;
    float mDelta = 0f;
    int mIndex = 0;
    bool mActive = true;
    List<string> mSpriteNames = new List<string>();

    public int framesPerSecond
    {
        get { return mFPS; }
        set { mFPS = value; }
    }

    /// <summary>
    /// The frames are the atlas's sprites whose names start with this, in name order.
    /// </summary>
    public string namePrefix
    {
        get { return mPrefix; }
        set
        {
            if (mPrefix == value) return;
            mPrefix = value;
            RebuildSpriteList();
        }
    }

    /// <summary>
    /// Whether the animation starts over after the last frame; otherwise it stops there.
    /// </summary>
    public bool loop
    {
        get { return mLoop; }
        set { mLoop = value; }
    }

    void Start()
    {
        RebuildSpriteList();
    }

    void Update()
    {
        if (!mActive || mSpriteNames.Count < 2 || mFPS <= 0) return;
        mDelta += Time.deltaTime;
        float rate = 1f / mFPS;
        if (mDelta < rate) return;
        mDelta -= rate;
        if (++mIndex >= mSpriteNames.Count)
        {
            mIndex = 0;
            mActive = mLoop;
        }
        if (mActive)
        {
            mSprite.spriteName = mSpriteNames[mIndex];
            mSprite.MakePixelPerfect();
        }
    }

    void RebuildSpriteList()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        mSpriteNames.Clear();
        if (mSprite == null || mSprite.atlas == null) return;
        foreach (UIAtlas.Sprite sprite in mSprite.atlas.sprites)
        {
            if (string.IsNullOrEmpty(mPrefix) || sprite.name.StartsWith(mPrefix)) mSpriteNames.Add(sprite.name);
        }
        mSpriteNames.Sort(string.CompareOrdinal);
    }
}

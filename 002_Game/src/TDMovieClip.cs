/*
 * Wraps one sprite on its own GameObject together with the TDAnimation that changes that sprite
 * over the atlas. Playback calls are handed to the animation, while position, parent, alpha and
 * depth go to the object or the sprite.
 */
using UnityEngine;
using Game.Base;

/// <summary>
/// One animated sprite of a TD object: its own object carrying a UISprite over the atlas, played
/// by a TDAnimation.
/// </summary>
public class TDMovieClip : ITDMovieClip
{
    GameObject m_cGameObject;
    UISprite m_cSprite;
    TDAnimation m_cAnimation;

    public TDMovieClip(UIAtlas atlas)
    {
        m_cGameObject = new GameObject("TDMovieClip");
        m_cSprite = m_cGameObject.AddComponent<UISprite>();
        m_cSprite.atlas = atlas;
        m_cAnimation = new TDAnimation(atlas, m_cSprite);
    }

    public void Play(string name, TDAnimationMode mode, float speed)
    {
        m_cAnimation.Play(name, mode, speed);
    }

    public bool Update()
    {
        return m_cAnimation.Update();
    }

    public void Stop()
    {
        m_cAnimation.Stop();
    }

    public void SetLocalPos(Vector3 position)
    {
        m_cGameObject.transform.localPosition = position;
    }

    public void SetParent(Transform parent)
    {
        m_cGameObject.transform.parent = parent;
        // Assigning transform.parent keeps the world scale by changing the local one, so the local
        // scale is set back to one to make the clip take its parent's scale.
        m_cGameObject.transform.localScale = Vector3.one;
    }

    public bool IsPlay()
    {
        return m_cAnimation.IsPlay();
    }

    public bool IsPlay(string aniName)
    {
        return m_cAnimation.IsPlay(aniName);
    }

    public float GetAlpha()
    {
        return m_cSprite.alpha;
    }

    public void SetAlpha(float alpha)
    {
        m_cSprite.alpha = alpha;
    }

    public void SetDepth(int depth)
    {
        m_cSprite.depth = depth;
    }

    public void Destroy()
    {
        // The animation is stopped first, so it no longer drives a sprite whose object is being
        // destroyed.
        m_cAnimation.Stop();
        GameObject.Destroy(m_cGameObject);
    }
}

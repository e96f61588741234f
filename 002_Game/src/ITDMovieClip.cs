/*
 * Movie clip contract: named playback with mode and speed, stop and play queries, plus position,
 * parent, alpha, depth and destruction.
 */
using UnityEngine;
using Game.Base;

public interface ITDMovieClip
{
    void Play(string name, TDAnimationMode mode, float speed);

    bool Update();
    void Stop();
    void SetLocalPos(Vector3 position);
    void SetParent(Transform parent);
    bool IsPlay();
    bool IsPlay(string aniName);
    float GetAlpha();
    void SetAlpha(float alpha);  
    void SetDepth(int depth);

    void Destroy();
}

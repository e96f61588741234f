/*
 * Declares the contract for a positionable, animated display object: local and world position,
 * scale and parent, named animation playback in a TDAnimationMode with a speed, playback queries,
 * alpha, and editor-only counting of stacked movie clips. Implementations decide inside Update
 * whether any work is due.
 */
using UnityEngine;

namespace Game.Base
{
    /// <summary>
    /// Passed to PlayAnimation to choose how a clip repeats.
    /// </summary>
    public enum TDAnimationMode
    {
        Once = 0,   //播放一次
        Loop = 1,   //循环
        PingPong = 2    //播放1次在播放一次反向
    }

    public interface ITDObject
    {
        void SetLocalPos(Vector3 position);
        /// <summary>
        /// The Vector2 overloads supply only x and y, so each implementation decides what z
        /// becomes.
        /// </summary>
        void SetLocalPos(Vector2 pos);
        Vector3 GetLocalPos();
        Vector3 GetPos();
        void SetPos(Vector3 pos);
        void SetPos(Vector2 pos);
        void SetLocalScale(Vector3 scale);

        void SetParent(Transform parent);

        void PlayAnimation(string name, TDAnimationMode mode, float speed);

        //更新，注意内部判断
        void Update();

        bool IsPlay();

        bool IsPlay(string aniName);

        void SetAlpha(float alpha);

        /// <summary>
        /// 编辑器使用
        /// </summary>
        /// <param name="num"></param>
        int RemoveMovieClipNum(int num);

        /// <summary>
        /// 编辑器使用,只会减去target，不会做其他行为
        /// </summary>
        /// <param name="num"></param>
        int RemoveMovieClipNumEx(int num);

        /// <summary>
        /// 编辑器使用
        /// </summary>
        /// <param name="num"></param>
        int AddMovieClipNum(int num);

        /// <summary>
        /// 编辑器工具使用,获取剩余的总叠加数
        /// </summary>
        int GetMovieClipNum();

        /// <summary>
        /// 编辑器工具使用,获取最大的总叠加数
        /// </summary>
        int GetMovieClipMaxNum();

        void Destory();
    }
}

/*
 * Plays named animations by mode and optional speed, and stops or reports playback.
 */
using UnityEngine;
using Game.Base;
public interface ITDAnimation
{
	bool Update();	
	void Play(string name, TDAnimationMode mode, float speed);	
	void Play(string name, TDAnimationMode mode);
	void Stop();
	bool IsPlay();
	bool IsPlay(string aniName);
}

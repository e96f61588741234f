/*
 * GUI element contract: setup, teardown, show and hide, local position, focus, and bool-returning
 * Update and Render.
 */
using UnityEngine;

public interface IGameGUI
{
    void Initialize();		
    void Destory();

    bool IsShow();
    void Show();
    void Hiden();

    void SetLocalPos(float x, float y);
    void SetLocalPos(float z);
    void SetLocalPos(Vector3 pos);

    void SetFocus();

    bool Update();
	bool Render();
}

/*
 * Scene with no own behaviour; its ID is never assigned, so it stays the default 0.
 */
using UnityEngine;
public class LoadingScene : SceneBase {
	public LoadingScene() {
	}
	public override void OnEnter()
	{
		base.OnEnter();
	}

	public override void OnExit()
	{
		base.OnExit();
	}

	public override bool Update()
	{
		return base.Update();
	}
}

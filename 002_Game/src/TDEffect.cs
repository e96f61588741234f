/*
 * A TDObject whose constructor adds one movie clip, built from the given atlas, at the object's
 * local origin.
 */
using UnityEngine;

public class TDEffect : TDObject
{
	public TDEffect( Transform parent, UIAtlas atlas) : base(parent, atlas)
	{
		Initialize();
	}
	
	protected override void Initialize()
	{
		ITDMovieClip mc = new TDMovieClip(m_cAtlas);
		mc.SetParent(m_cTransform);
		mc.SetLocalPos(Vector3.zero);
		
		AddTDMovieClip(mc);
	}
	
	public override int GetMovieClipMaxNum()
	{
		return 0;
	}
}

/*
 * Unity component that starts and drives the game: Awake builds and initializes GameManager,
 * FixedUpdate runs its Update, and the quit, pause and destroy events are passed on to it. It also
 * fits the NGUI root height and edge anchors to the screen's aspect ratio, and lets other code
 * start coroutines on this component.
 */
using UnityEngine;
using System.Collections;
using System;

public class MainClient : MonoBehaviour {
	
	private static MainClient s_cInstance = null;
	
	public  delegate IEnumerator CoroutineFunction(params object[] args);
	private GameManager m_cGameMgr;	
	
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>
	/// The instance.
	/// </returns>
	public static MainClient GetInstance ()
	{
		// Returns null until Awake has run on the scene object.
		return s_cInstance;
	}
	
	
	// Use this for initialization
	void Awake () {
		
		s_cInstance = this;
		
		// 不开启
		UnityEngine.Input.multiTouchEnabled = false;
	
        GameGlobal.TIME_START_GAME = DateTime.Now.Ticks;
		
		m_cGameMgr = GameManager.GetInstance ();
		m_cGameMgr.Initialize ();

		// 游戏不休眠
		Application.runInBackground = true;
		
		ReSizeCamera();
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
			m_cGameMgr.Render();
			
			//应用进程必须由用户手动退出
		if (Input.GetKeyDown (KeyCode.Escape) && !GameManager.GetInstance().GetGUIMgr().GetGUIGuide().IsShow())
		{
		  // Escape, which is the Android back key, asks the platform to exit unless the guide
		  // screen is showing.
		  PlatformManager.GetInstance().AppExit();
		}
	}
	
	/// <summary>
	/// 固定帧数更新
	/// </summary>
	void FixedUpdate ()
	{	
		if(m_cGameMgr != null)
		{
			// Game logic advances at Unity's fixed timestep rate, not once per rendered frame.
			m_cGameMgr.Update ();
		}
	}
	
	void OnDestroy()
	{
		m_cGameMgr.Destory ();
	}
	
	void OnApplicationQuit()
	{
		m_cGameMgr.OnApplicationQuit();
	}
	
	void OnApplicationPause(bool isPause)
	{	
		GameManager.GetInstance().OnApplicationPause(isPause);
	}
	
	/// <summary>
	/// 调整摄像机，根据不同的宽高比来缩放摄像机
	/// </summary>
	void ReSizeCamera()
	{
		Camera uiCam = UICamera.mainCamera;
		//以网管资源的适配，本来是1024x600，为了能够适配ipad，重新选择1280x768的比例
		float perfectRatio = 1.66666666667f;
		float actureRatio = (float)Screen.width/(float)Screen.height;
		bool isSmollMoblieRatio = (perfectRatio < actureRatio) ? true : false;
		// The ROOT object and each named anchor below must exist in the scene, or GetComponent is
		// called on a null result.
		UIRoot root = GameObject.Find("ROOT").GetComponent<UIRoot>();
		//宽高比较小，适用于ipad
		if(!isSmollMoblieRatio)
		{
			// Screens no wider than 800:480 get a taller virtual height so the full 800 width
			// still fits. Example: at 1024x768, 1024 / 1.6667 = 614.4, 614.4 / 768 = 0.8, and
			// manualHeight = 480 / 0.8 = 600.
			float ggWidth = Screen.width/perfectRatio;
			float ratioReal = ggWidth/Screen.height;
			root.manualHeight = (int)(480f/ratioReal);
		}
		else
		{
			root.manualHeight = 480;
		}
		UIAnchor anchorTop = GameObject.Find("ROOT/Anchor_Top").GetComponent<UIAnchor>();
		UIAnchor anchorBottom = GameObject.Find("ROOT/Anchor_Bottom").GetComponent<UIAnchor>();
		UIAnchor anchorLeft = GameObject.Find("ROOT/Anchor_Left").GetComponent<UIAnchor>();
		UIAnchor anchorRight = GameObject.Find("ROOT/Anchor_Right").GetComponent<UIAnchor>();
		UIAnchor anchorTopLeft = GameObject.Find("ROOT/Anchor_TopLeft").GetComponent<UIAnchor>();
		UIAnchor anchorBottomLeft = GameObject.Find("ROOT/Anchor_BottomLeft").GetComponent<UIAnchor>();
		UIAnchor anchorBottomRight = GameObject.Find("ROOT/Anchor_BottomRight").GetComponent<UIAnchor>();
		
		GameGlobal.PixelSizeAdjustment = root.pixelSizeAdjustment;
		
		// The fraction of the screen by which each edge anchor is pulled in, so edge widgets stay
		// on the 800x480 area. Example: an adjusted width of 960 gives (960 − 800) / 2 / 960 ≈
		// 0.083.
		float widthMove = ((float)Screen.width * root.pixelSizeAdjustment - 800 ) / 2f / ((float)Screen.width * root.pixelSizeAdjustment);
		float heightMove = ((float)Screen.height * root.pixelSizeAdjustment -480) / 2f / ((float)Screen.height * root.pixelSizeAdjustment);
		
		
		anchorLeft.relativeOffset.x = widthMove;
		anchorRight.relativeOffset.x = -widthMove;
		
		anchorTopLeft.relativeOffset.x = widthMove;
		anchorBottomLeft.relativeOffset.x = widthMove;
		anchorBottomRight.relativeOffset.x = -widthMove;
		
		anchorTopLeft.relativeOffset.y = -heightMove;
		anchorTop.relativeOffset.y = -heightMove;
		
		anchorBottom.relativeOffset.y = heightMove;
		anchorBottomLeft.relativeOffset.y = heightMove;
		anchorBottomRight.relativeOffset.y = heightMove;
	}
	
	public void GameCoroutine(CoroutineFunction cal,params object[] args)
	{
		// cal is called with args to build the enumerator, which then runs as a coroutine owned by
		// this component.
		StartCoroutine( cal(args));
	}
}

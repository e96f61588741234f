/*
 * Downloads an asset bundle through Unity's cache and stores it in a global for the rest of the
 * game. StartLoadAssets resets the state and starts the download coroutine. Callers then poll
 * GetProgress, BIsDone and BIsError until one of the two flags is set.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 下载游戏资源
/// </summary>
public class LoadAssets : MonoBehaviour 
{
    WWW m_cWww;
    float m_fProgress;

    bool m_bIsError;
    bool m_bIsDone;
   
    public bool BIsError { get { return m_bIsError; } }
    public bool BIsDone { get { return m_bIsDone; } }

    void Start () 
    {
    }
	
    void Update () 
    {}

    /// <summary>
    /// 外部调用，开始下载
    /// </summary>
    public void StartLoadAssets(string url, int version)
    {
        // Clears the previous result so a repeated call starts from a fresh state.
        m_fProgress = 0;
        m_bIsError = false;
        m_bIsDone = false;
        StartCoroutine(DownloadAndCache(url, version));
    }

    /// <summary>
    /// 获取资源包下载进度
    /// </summary>
    public float GetProgress()
    {
        // Until the coroutine creates the request, for example while the cache is not ready,
        // progress reads 0.
        if (m_cWww == null)
        {
            GameLog.Log("m_cWww == null");
            return 0;
        }

        if (!m_cWww.isDone)
        {
            m_fProgress = m_cWww.progress;
        }
        else
        {
            // A finished request reports exactly 1.
            m_fProgress = 1;
        }

        NGUIDebug.Log("m_fProgress = " + m_fProgress);
        return m_fProgress;
    }

    IEnumerator DownloadAndCache(string bundleURL, int version)
    {
        while (!Caching.ready)
        {
            GameLog.Log("Caching.ready = false!");
            yield return null;
        }

        //插入下载队列
        m_cWww = WWW.LoadFromCacheOrDownload(bundleURL, version);

        GameLog.Log("正在加载资源...");
        yield return m_cWww;

        // The error is checked first, so a failed request sets only m_bIsError and never
        // m_bIsDone.
        if (m_cWww.error != null)
        {
            UnityEngine.Debug.LogError("游戏资源加载错误");
            m_bIsError = true;
        }
        else if (m_cWww.isDone)
        {
            GameGlobal.ASSETS_BUNDLE = m_cWww.assetBundle;
            UnityEngine.Object[] objs = GameGlobal.ASSETS_BUNDLE.LoadAll();
            foreach (UnityEngine.Object obj in objs)
            {
                GameLog.Log("obj = " + obj.name);
            }
            // This is set only after the bundle is stored in GameGlobal.
            m_bIsDone = true;
            GameLog.Log("游戏资源加载完成");
        }
    }
}

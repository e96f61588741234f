/*
 * Sends blocking HTTP GET requests in two ways. GoHttp runs inline and returns the raw response.
 * CoroutineGoHttp starts a thread that reads the whole body and queues the text for a callback
 * through LogicCallManager. When an exception occurs it is logged, and then GoHttp returns null
 * while the threaded path passes an empty string. UrlEncode percent-escapes strings.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Threading;

public class GameUtili
{
    public GameUtili()
    {
    }

    private class HTTPThreadWork
    {
        private string m_strUrl;
        private LogicCall.CalBack m_cCallBack;
        public HTTPThreadWork(string url, LogicCall.CalBack cal)
        {
            m_strUrl = url;
            m_cCallBack = cal;
        }

        public void GoHttp()
        {
            string result = string.Empty;

            try
            {
                UnityEngine.Debug.Log(m_strUrl);
                HttpWebResponse response = null;
                Stream resStream = null;
                HttpWebRequest request = WebRequest.Create(m_strUrl) as HttpWebRequest;
                request.Method = "GET";
                // 30-second timeout here, against 10 seconds in the inline GoHttp.
                request.Timeout = 30000;
                using (response = request.GetResponse() as HttpWebResponse)
                using (resStream = response.GetResponseStream())
                using (StreamReader resStreamReader = new StreamReader(resStream))
                {
                    result = resStreamReader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.Log(ex.StackTrace);
            }
            UnityEngine.Debug.Log(result);
            // Reached after both success and failure, so the callback is always queued, with an
            // empty string on error; it is queued rather than called on this worker thread.
            Game.Base.Singleton<LogicCallManager>.GetInstance().AddCall(m_cCallBack, new object[] { result });
        }
    }

    public static HttpWebResponse GoHttp(string url)
    {
        try 
        {
            UnityEngine.Debug.Log(url);
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = "GET";
            request.Timeout = 10000;
            // The caller must dispose this response; error status codes surface as WebException
            // and end up as null.
            HttpWebResponse response = request.GetResponse() as HttpWebResponse;
            return response;
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.StackTrace);
        }
        return null;
    }
    public static void CoroutineGoHttp(string url, LogicCall.CalBack cal)
    {
        HTTPThreadWork work = new HTTPThreadWork(url, cal);
        // A new thread is a foreground thread by default, so it can keep the process alive until
        // the request ends.
        Thread pThread = new Thread(new ThreadStart(work.GoHttp));
        pThread.Start();
    }

    public static string UrlEncode(string str, Encoding enType)
    {
        StringBuilder sb = new StringBuilder();
        byte[] byStr = enType.GetBytes(str);
        for (int i = 0; i < byStr.Length; i++)
        {
            // Every byte is escaped, letters and digits too, as two lowercase hex digits: "é" in
            // UTF-8 gives %c3%a9.
            sb.Append(@"%" + Convert.ToString(byStr[i], 16).PadLeft(2, '0'));
        }
        return (sb.ToString());
    }
}

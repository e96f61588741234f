// Stand-in for the Unity engine's Android bridge and for the Android activity with its SDKs.
// A Call(method, args) is answered as the activity would: by a message to the scene object that
// receives the activity's callbacks, later in the frame loop (UnitySendMessage). Which JNI method
// answers with which callback and argument comes from a settings file that the Host reads (an
// argument "$N" is the call's Nth argument).
// Billing answers "payment failed", always.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private static readonly Dictionary<string, string[]> s_dicAnswers = new Dictionary<string, string[]>();
        private static readonly HashSet<string> s_setPayCalls = new HashSet<string>
        {
            "Payment", "AliPayment", "YinTongPayment", "UnionPayment", "WiiPayPayment", "ShenZhouPayment"
        };

        /// <summary>The scene object that receives the activity's callbacks.</summary>
        public static string CallbackObject = "Main";

        private readonly string m_strClassName;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_strClassName = className;
        }

        /// <summary>Reads the answers: lines of "JNI method, callback, argument", tab or space separated.</summary>
        public static void LoadSettings(string file)
        {
            s_dicAnswers.Clear();
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                string[] parts = line.Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
                SetAnswer(parts[0], parts[1], parts.Length > 2 ? parts[2].Trim() : null);
            }
        }

        public static void SetAnswer(string method, string callback, string argument)
        {
            if (!s_setPayCalls.Contains(method))
                s_dicAnswers[method] = new[] { callback, argument };
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("JNI " + m_strClassName + "." + methodName + "(" + string.Join(",", args) + ")");
            string[] answer;
            if (s_setPayCalls.Contains(methodName))
                answer = new[] { "OnPaymentFailCallBack", args.Length > 0 ? Convert.ToString(args[args.Length - 1]) : "" };
            else if (!s_dicAnswers.TryGetValue(methodName, out answer))
                return;
            string callback = answer[0], argument = answer[1];
            int n;
            // "$N" answers with the call's Nth argument, as an SDK hands back what it was given.
            if (argument != null && argument.StartsWith("$") && int.TryParse(argument.Substring(1), out n) && n >= 1 && n <= args.Length)
                argument = Convert.ToString(args[n - 1]);
            EngineLoop.Post(delegate
            {
                GameObject target = GameObject.Find(CallbackObject);
                if (target == null)
                    Debug.LogError("UnitySendMessage: no object " + CallbackObject);
                else
                    target.SendMessage(callback, argument, SendMessageOptions.RequireReceiver);
            });
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(m_strClassName + "." + fieldName);
            return default(T);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

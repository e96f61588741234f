/// <summary>
/// Static wrappers that send messages and errors to Unity's Debug log.
/// </summary>
class GameLog
{
	public GameLog()
	{}

	/// <summary>
	/// 打印日志
	/// </summary>
	/// <param name="log"></param>
	public static void Log(string log)
	{
		UnityEngine.Debug.Log(log);
	}

    public static void LogError(string log)
    {
        UnityEngine.Debug.LogError(log);
    }
}

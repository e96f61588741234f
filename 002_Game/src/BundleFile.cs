/*
 * Static helpers that read, write, delete and test for files through System.IO.File. They catch
 * IOException so callers get a fallback value (null, an empty list, false) or a silent no-op
 * instead of an exception. Other exception types still propagate to the caller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

/// <summary>
/// 文件的输入输出
/// </summary>
public class BundleFile
{
    public BundleFile()
    {
       
    }

	/// <summary>
	/// 读取byte[]
	/// </summary>
	/// <param name="path"></param>
	/// <returns></returns>
	public static byte[] ReadAllBytes(string path)
	{
		// On IOException the catch falls through to return null, so callers must null-check the
		// result.
		try
		{
			byte[] value = File.ReadAllBytes(path);
			return value;
		}
		catch (IOException e)
		{

		}
		return null;
	}
	
	/// <summary>
	/// 读取string
	/// </summary>
	/// <param name="path"></param>
	/// <returns></returns>
    public static List<string> ReadAllString(string path)
    {
		List<string> ret = new List<string>();
		try
		{
			string buffer = File.ReadAllText(path);
			
			// Text is split first on tabs and then on CR or LF characters, so every tab-separated
			// field and every line becomes a separate entry; e.g. a\tb\r\n#c\r\nd yields a, b, d.
			string[] rows = buffer.Split(new string[] { "\t" }, StringSplitOptions.None);
			foreach (string itemRows in rows)
            {
                string[] rowsSplit = itemRows.Split("\r\n".ToCharArray());
                foreach (string item in rowsSplit)
                {
                    // Empty pieces, which appear between CR and LF, and pieces starting with '#'
                    // are skipped as blank or comment lines.
                    if (item.Length == 0 || item[0] == '\r' || item[0] == '#')
                        continue;
					else ret.Add(item);
                }
            }
			return ret;
		}
		catch (IOException e)
		{

		}
        // Reached only after an IOException from ReadAllText, so the list is still empty rather
        // than null.
        return ret;
    }
	
	/// <summary>
	/// 存储byte[]
	/// </summary>
	/// <param name="path"></param>
	/// <param name="bytes"></param>
	public static void Write(string path, byte[] bytes)
	{
		try
		{
			System.IO.File.WriteAllBytes(path,bytes);
		}
		catch (IOException e)
		{

		}
	}
	
	//写文件
	/// <summary>
	/// 存储string
	/// </summary>
	/// <param name="path"></param>
	/// <param name="strs"></param>
    public static void Write(string path, string strs)
    {
		try
		{
			System.IO.File.WriteAllText(path,strs);
		}
		catch (IOException e)
		{

		}
    }

    //删除文件
    /// <summary>
    /// 删除文件
    /// </summary>
    /// <param name="path"></param>
    public static void Delete(string path)
    {
        try
        {
            System.IO.File.Delete(path);
        }
        catch (IOException e)
        {

        }
    }

    /// <summary>
    /// 判断文件是否存在
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static bool Exists(string path)
    {
        try
        {
            if (System.IO.File.Exists(path))
                return true;
            else
                return false;
        }
        catch (IOException e)
        {

        }
        return false;
    }
}

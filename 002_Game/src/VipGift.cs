/*
 * Plain holders for three gift kinds, combo, count and login, each with item IDs and an enable
 * flag.
 */
using UnityEngine;

public class ComboGift 
{
	public int[] ItemIDs;
	public bool Enable;
	public int SignNum;
}

public class CountGift 
{
	public int SignID;
	public int[] ItemIDs;
	public int SignNum;
	public bool Enable;
}

public class LoginGift 
{
	public int[] ItemIDs;
	public bool Enable;
}

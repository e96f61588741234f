/*
 * Plain holder of one shop entry: item ID, effect, sale gold and type.
 */
using UnityEngine;

/*
 * 商店列表项
 */ 
public class ShopItem
{
	public int m_nItemID;
	public int m_nEffect;
	public int m_iSaleGold;
	public int m_iType;
}

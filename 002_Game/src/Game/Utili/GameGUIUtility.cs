/*
 * Static NGUI helpers for the game's UI. They switch tab and button sprites between active and
 * grey states, load hero or player portrait atlases from Resources and pick the sprite, format
 * millisecond Unix times and durations as text, and tint every UISprite under a GameObject. Button
 * and tab helpers expect the target to have a child named Back (plus Txt for tabs) and a collider
 * on its transform. Colour tinting relies on GetAllChildren, which walks the hierarchy
 * recursively.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Utili;

namespace Game.Utili
{
    /// <summary>
    /// 游戏GUI通用类
    /// </summary>
    public class GameGUIUtility
    {
        #region 共用

        /// <summary>
        /// 设置标签选择状态
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="isPressed"></param>
        public static void SetTagState(GameObject tag, bool isPressed)
        {
            // Both branches expect children named Back with a UISprite and Txt with a UILabel; a
            // missing child makes Find return null and the GetComponent call throw.
            if (isPressed)
            {
                UISprite tagBack = tag.transform.Find("Back").GetComponent<UISprite>();
                UILabel tagText = tag.transform.Find("Txt").GetComponent<UILabel>();

                tagBack.spriteName = "Tab_page_chick";
                // MarkAsChanged makes NGUI rebuild the widget so the new sprite shows on the next
                // draw.
                tagBack.MarkAsChanged();

                tagText.color = GAME_DEFINE.GUI_TAG_TEXT_PRESS_COLOR;
                tagText.effectColor = GAME_DEFINE.GUI_TAG_TEXT_PRESS_COLOR_TINT;
            }
            else
            {
                UISprite tagBack = tag.transform.Find("Back").GetComponent<UISprite>();
                UILabel tagText = tag.transform.Find("Txt").GetComponent<UILabel>();

                tagBack.spriteName = "Tab_page_n";
                tagBack.MarkAsChanged();

                tagText.color = GAME_DEFINE.GUI_TAG_TEXT_NORMAL_COLOR;
                tagText.effectColor = GAME_DEFINE.GUI_TAG_TEXT_NORMAL_COLOR_TINT;
            }
        }

        public static void SetGreenImageButtonEnable(GameObject obj, bool enable)
        {
            UIImageButton imgButton = obj.GetComponent<UIImageButton>();
            // Without a UIImageButton the whole call is a no-op, including the collider change.
            if (imgButton != null)
            {
                imgButton.normalSprite = enable ? "Green_ct_Button" : "Green_ct_Button_grey";
                imgButton.hoverSprite = enable ? "Green_ct_Button" : "Green_ct_Button_grey";

                UISprite imgButtonBack = obj.transform.Find("Back").GetComponent<UISprite>();
                imgButtonBack.spriteName = enable ? "Green_ct_Button" : "Green_ct_Button_grey";

                // Turning the collider off stops the button receiving clicks while it is greyed.
                obj.transform.collider.enabled = enable;
            }
        }

        /// <summary>
        /// Variant for buttons without a UIImageButton: only the Back sprite and the collider
        /// change.
        /// </summary>
        public static void SetGreenNomalButtonEnable(GameObject obj, bool enable)
        {
            UISprite nomalButtonBack = obj.transform.Find("Back").GetComponent<UISprite>();
            nomalButtonBack.spriteName = enable ? "Green_ct_Button" : "Green_ct_Button_grey";
            obj.transform.collider.enabled = enable;
        }

        public static void SetRedImageButtonEnable(GameObject obj, bool enable)
        {
            UIImageButton imgButton = obj.GetComponent<UIImageButton>();
            if (imgButton != null)
            {
                // The disabled state reuses the same grey sprite as the green buttons.
                imgButton.normalSprite = enable ? "small_Button_red" : "Green_ct_Button_grey";
                imgButton.hoverSprite = enable ? "small_Button_red" : "Green_ct_Button_grey";

                UISprite imgButtonBack = obj.transform.Find("Back").GetComponent<UISprite>();
                imgButtonBack.spriteName = enable ? "small_Button_red" : "Green_ct_Button_grey";

                obj.transform.collider.enabled = enable;
            }
        }

        public static void SetRedNomalButtonEnable(GameObject obj, bool enable)
        {
            UISprite nomalButtonBack = obj.transform.Find("Back").GetComponent<UISprite>();
            nomalButtonBack.spriteName = enable ? "small_Button_red" : "Green_ct_Button_grey";
            obj.transform.collider.enabled = enable;
        }

        /// <summary>
        /// 设置英雄大图
        /// </summary>
        public static void GUISetHeroIconBig(UISprite sprite, string icon, bool isPlayer)
        {
            sprite.enabled = true;
            UIAtlas ua;
            if (isPlayer == true)
            {
                ua = Resources.Load("Atlas/Role/PlayerIconBig", typeof(UIAtlas)) as UIAtlas;
                // For players, icon holds a decimal index into the atlas sprite list and is
                // replaced by that sprite's name, e.g. 3 picks spriteList[3]. A non-numeric string
                // makes int.Parse throw, and an index past the end of the list throws too. For
                // heroes, icon is used directly as the sprite name.
                int globalIndex = int.Parse(icon);
                icon = ua.spriteList[globalIndex].name;
            }
            else
            {
                ua = Resources.Load("Atlas/Hero/HeroIconBig", typeof(UIAtlas)) as UIAtlas;
            }
            sprite.atlas = ua;
            sprite.spriteName = icon;
            sprite.MarkAsChanged();
        }
		/// <summary>
        /// 设置英雄巅峰战类型图标
        /// </summary>
        public static void GUISetHeroIconPeak(UISprite sprite, string icon, bool isPlayer, bool isGrey)
        {
            sprite.enabled = true;
            UIAtlas ua;
            if (isPlayer == true)
            {
				// Player and non-player branches load the same player peak atlas, grey or normal.
				// Only players pick the sprite by index; others get a fixed sprite name.
				if (isGrey)
					ua = Resources.Load("Atlas/Role/PlayerPeakIconGrey", typeof(UIAtlas)) as UIAtlas;
				else
                	ua = Resources.Load("Atlas/Role/PlayerPeakIcon", typeof(UIAtlas)) as UIAtlas;
                int globalIndex = int.Parse(icon);
                icon = ua.spriteList[globalIndex].name;
				sprite.atlas = ua;
                sprite.spriteName = icon;
            }
            else
            {
				if (isGrey)
					ua = Resources.Load("Atlas/Role/PlayerPeakIconGrey", typeof(UIAtlas)) as UIAtlas;
				else
                	ua = Resources.Load("Atlas/Role/PlayerPeakIcon", typeof(UIAtlas)) as UIAtlas;
				sprite.atlas = ua;
                sprite.spriteName = isGrey ? "Tiaozhan_grey" : "Tiaozhan";
            }
            sprite.MarkAsChanged();
            // MakePixelPerfect resizes the widget to the sprite's own pixel size, which the other
            // icon setters do not do.
            sprite.MakePixelPerfect();
        }

        /// <summary>
        /// 设置英雄战斗大图
        /// </summary>
        public static void GUISetHeroIconBattle(UISprite sprite, string icon, bool isPlayer, int battleType)
        {
            sprite.enabled = true;
            UIAtlas ua;
            if (isPlayer == true)
            {
                // battleType 0 selects the Left atlas; every other value selects the Right one.
                ua = (battleType == 0 ? Resources.Load("Atlas/Role/PlayerBattleIconLeft", typeof(UIAtlas)) as UIAtlas : Resources.Load("Atlas/Role/PlayerBattleIconRight", typeof(UIAtlas)) as UIAtlas);
                int globalIndex = int.Parse(icon);
                icon = ua.spriteList[globalIndex].name;
            }
            else
            {
                ua = (battleType == 0 ? Resources.Load("Atlas/Hero/HeroBattleIconLeft", typeof(UIAtlas)) as UIAtlas : Resources.Load("Atlas/Hero/HeroBattleIconRight", typeof(UIAtlas)) as UIAtlas);
            }
            sprite.atlas = ua;
            sprite.spriteName = icon;
            sprite.MarkAsChanged();
        }

        /// <summary>
        /// 设置英雄详细里的大图
        /// </summary>
        public static void GUISetHeroIconMiddle(UISprite sprite, string icon, bool isPlayer)
        {
            sprite.enabled = true;
            UIAtlas ua = null;
            if (isPlayer == true)
            {
                // Same index-to-name lookup as GUISetHeroIconBig, using the middle-size atlases.
                ua = Resources.Load("Atlas/Role/PlayerIconMiddle", typeof(UIAtlas)) as UIAtlas;
                int globalIndex = int.Parse(icon);
                icon = ua.spriteList[globalIndex].name;
            }
            else
            {
                ua = Resources.Load("Atlas/Hero/HeroIconMiddle", typeof(UIAtlas)) as UIAtlas;
            }
            sprite.atlas = ua;
            sprite.spriteName = icon;
            sprite.MarkAsChanged();
        }

        /// <summary>
        /// 设置英雄小图
        /// </summary>
        public static void GUISetHeroIconSmall(UISprite sprite, string icon, bool isPlayer)
        {
            sprite.enabled = true;
            UIAtlas ua = null;
            if (isPlayer == true)
            {
                // Same index-to-name lookup, using the small atlases.
                ua = Resources.Load("Atlas/Role/PlayerIconSmall", typeof(UIAtlas)) as UIAtlas;
                int globalIndex = int.Parse(icon);
                icon = ua.spriteList[globalIndex].name;
            }
            else
            {
                ua = Resources.Load("Atlas/Hero/HeroIconSmall", typeof(UIAtlas)) as UIAtlas;
            }

            sprite.atlas = ua;
            sprite.spriteName = icon;
            sprite.MarkAsChanged();
        }

        /// <summary>
        /// 将1970之后的unix绝对时间转化为时间XX:XX:XX
        /// </summary>
        public static string UNIXTimeToTimeString(long time)
        {
            // Input is milliseconds. After dividing by 1000, the output is total hours, minutes
            // within the hour and seconds within the minute, each padded to two digits; e.g.
            // 3725000 gives 01:02:05. The local named min holds hours, sec holds minutes and hour
            // holds seconds.
            time = time / 1000;
            string str = string.Empty;

            string hour = (time % 60).ToString();
            string min = (time / 3600).ToString();
            string sec = (time / 60 % 60).ToString();

            if (hour.Length == 1)
                hour = "0" + hour;
            if (min.Length == 1)
                min = "0" + min;
            if (sec.Length == 1)
                sec = "0" + sec;

            str = min + ":" + sec + ":" + hour;

            return str;
        }

        /// <summary>
        /// 将1970之后的unix绝对时间转化为特定时间XX:XX:XX
        /// </summary>
        public static string UNIXTimeToSpecialTimeString(long time)
        {
            // Produces minutes:seconds from milliseconds, with total minutes capped at 99. For
            // example, 6125000 ms is 6125 s, which is 102 minutes capped to 99 plus 5 seconds,
            // giving 99:05. Here sec ends up holding the minutes and hour holds the seconds.
            time = time / 1000;
            string str = string.Empty;

            string hour = (time % 60).ToString();
            long min = (time / 60);
            string sec = (time / 60 % 60).ToString();
            if (min > 99)
            {
                min = 99;
            }
            sec = min.ToString();
            if (hour.Length == 1)
                hour = "0" + hour;
            if (sec.Length == 1)
                sec = "0" + sec;

            str = sec + ":" + hour;
            return str;
        }

        /// <summary>
        /// 将unix时间转换为DateTime格式的绝对时间
        /// </summary>
        public static DateTime UNIXTimeToCDateTime(long time)
        {
            // Milliseconds times 10000 gives 100-nanosecond ticks, which are added to the ticks of
            // the 1970 epoch with no time-zone conversion; e.g. 86400000 gives midnight of the
            // following day.
            long unixTime = time * 10000 + new DateTime(1970, 1, 1, 0, 0, 0).Ticks;
            return new DateTime(unixTime);
        }

        /// <summary>
        /// 将unix时间转换为string格式的日期
        /// </summary>
        public static string UNIXTimeToDateString(long time)
        {
            DateTime dt = UNIXTimeToCDateTime(time);
            // Year, month and day are not zero-padded, and the string ends with a trailing space.
            return dt.Year + "年" + dt.Month + "月" + dt.Day + "日" + " ";
        }


        /// <summary>
        /// 将yyyy-MM-dd格式日期转化为uint时间
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static long DateToUNIXTime(string str)
        {
            // Inverse of UNIXTimeToCDateTime: the parsed date at midnight minus the epoch ticks,
            // divided by 10000 to give milliseconds. Input that does not match yyyy-MM-dd exactly
            // throws FormatException.
            long unixTime = (DateTime.ParseExact(str, "yyyy-MM-dd", null).Ticks
                             - new DateTime(1970, 1, 1, 0, 0, 0).Ticks) / 10000;
            return unixTime;
        }

        /// <summary>
        /// 将buff持续时间转换为x天，x时，x分，x秒 格式
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string TimeToBuffTime(float time)
        {
            // time is in seconds, and the largest unit it strictly exceeds is chosen and rounded
            // up: 3700 gives 2时, while exactly 3600 is not over an hour and gives 60分.
            if(time > 24*3600)
            {
                return Mathf.CeilToInt(time/(24*3600))+"天";
            }
            else if(time > 3600)
            {
                return Mathf.CeilToInt(time/3600)+ "时";
            }
            else if(time > 60)
            {
                return Mathf.CeilToInt(time/60) + "分";
            }
            else
            {
                return Mathf.CeilToInt(time) + "秒";
            }
        }

        /// <summary>
        /// 获取游戏运行时间
        /// </summary>
        /// <returns></returns>
        public static float GameRunTime()
        {
            // Ticks are 100 ns, so dividing the difference from GameGlobal.TIME_START_GAME by 10^7
            // gives seconds.
            return (DateTime.Now.Ticks - GameGlobal.TIME_START_GAME) / 10000000.0f;
        }

        /// <summary>
        /// 设置物体的颜色
        /// </summary>
        public static void SetGameObjectColor(GameObject obj, Color c)
        {
            // Only descendants are tinted; a UISprite on obj itself is not collected.
            List<UISprite> spriteLst = new List<UISprite>();
            GetAllChildren<UISprite>(ref spriteLst, obj.transform);
            foreach(UISprite s in spriteLst)
            {
                s.color = c;
            }
        }

        /// <summary>
        /// 得到所有父物体的特定子物体
        /// </summary>
        public static void GetAllChildren<T>(ref List<T> childList, Transform parent) where T : Component
        {
            // Depth-first, pre-order walk that appends every matching component below parent,
            // excluding parent itself. The list is not cleared, so results accumulate onto
            // whatever the caller passed in.
            int childCount = parent.transform.childCount;

            if (childCount != 0)
            {
                for (int i = 0; i < childCount; i++)
                {
                    Transform child = parent.GetChild(i);
                    T childClass = child.GetComponent<T>();
                    if (childClass != null)
                        childList.Add(childClass);
                    GameGUIUtility.GetAllChildren<T>(ref childList, child);
                }
            }
        }
		
		/// <summary>
		/// 设置LabelColor
		/// </summary>
		/// <param name="label"></param>
		/// <param name="nReq"></param>
		/// <param name="nHave"></param>
		public static void SetLabelColor(UILabel label, int nReq, long nHave)
		{
			// Equal amounts count as enough and use the second colour; the first is used only when
			// nReq exceeds nHave.
			if (nReq > nHave)
			{
				label.color = NGUITools.ParseColor("C88383", 0);
			}
			else
			{
				label.color = NGUITools.ParseColor("cac7b3", 0);
			}
		}

		#endregion

    }
}

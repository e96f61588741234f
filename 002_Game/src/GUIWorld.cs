/*
 * Builds and drives the world map panel: nine clickable areas, each with a highlight texture and a
 * set of country flags, plus an info box for the selected area. Show builds the NGUI hierarchy
 * once through CreateGUI and puts it at the origin. Refresh then redraws the flags and selects the
 * area held in GameGlobal.CurrentArea. m_iCurSelectAreaID is the shared selection state: OnArea
 * uses it to clear the old highlight and to tell a first click, which selects an area and shows
 * its info, from a repeat click on the same area, which enters it. Hiden resets the selection to
 * -1 and moves the panel off screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/**
 * @brief 游戏世界地图界面.
 */
public class GUIWorld : GUIBase
{
    /// <summary>
    /// Area IDs run from 0 to 8. The loops in CreateGUI and Refresh, the texture array and the
    /// numbered "Area" child names all depend on this count.
    /// </summary>
    const int MAX_AREA_NUM = 9;

    const string GUI_ANCHOR = "ROOT/Anchor_Center";
    const string RES_MAIN = "GUIWorld/GUIWorldMap";
    const string RES_AREA_TEXTURE = "GUIWorld/Area/";

    const string RES_FLAG_ATLAS = "Atlas/World/WorldFlags";
        
        const string GUI_OBJ_AREA_INFO = "AreaInfo";
        const string GUI_LABEL_AREA_NAME = "Name";
        const string GUI_LABEL_AREA_COUNTRY = "Country";
        const string GUI_LABEL_AREA_CITY_NUM = "CityNum";
        const string GUI_LABEL_AREA_FIELD_NUM = "FieldNum";

        const string GUI_BTN_QUIT = "Quit";
        const string GUI_OBJ_AREA = "Area";
        const string GUI_BTN_COLLIDER = "Col";
        const string GUI_BTN_SPRITE_IMG = "Img";
        const string GUI_BTN_FLAG_PARENT = "Flags";
        const string GUI_SELECT_AREA = "_w";         

        GameObject m_cAreaInfo = null;
        UILabel m_cLabelName = null;
        UILabel m_cLabelCountry = null;
        UILabel m_cLabelCityNum = null;
        UILabel m_cLabelFieldNum = null;

        UIAtlas m_cAtlasCountryFlag = null;

        /// <summary>
        /// Holds the highlight texture for each area ID, indexed by ID and loaded once in CreateGUI
        /// from the area table's SelectImg path.
        /// </summary>
        Texture[] m_lstAreaSelectTexture = new Texture[MAX_AREA_NUM];
        /// <summary>
        /// Maps each area ID to its "AreaN" child object. CreateGUI fills it, and Refresh and
        /// OnArea index it directly, so an ID outside 0..8 throws KeyNotFoundException.
        /// </summary>
        Dictionary<int, GameObject> m_mapAreas = new Dictionary<int, GameObject>();
        /// <summary>
        /// Holds the flag sprites created by the last Refresh so that the next Refresh can destroy
        /// them.
        /// </summary>
        List<GameObject> m_lstFlags = new List<GameObject>();

        /// <summary>
        /// A value of -1 means no area is highlighted, and OnArea then skips clearing a previous
        /// highlight.
        /// </summary>
        int m_iCurSelectAreaID = -1;

        public GUIWorld(GUIManager guiMgr)
            : base(guiMgr)
        {
            m_iID = GUI_DEFINE.GAME_GUI_WORLD_MAP;
        }

        public override void Initialize()
        {
            m_eLayer = GUILAYER.GUI_BACKGROUND;
        }

        public override void Show()
        {
            CreateGUI();
            // Show always puts the panel back at the origin, which undoes the off-screen offset
            // that Hiden applies.
            SetLocalPos(0, 0);
            base.Show();
        }

        public override void Hiden()
        {
            m_iCurSelectAreaID = -1;
            // Moves the panel off screen to (1000, 1000, 1000) instead of destroying it.
            // m_cGUIObject stays set, so the next Show does not rebuild the panel.
            SetLocalPos(Vector3.one * 1000);
            base.Hiden();
        }

        public override void Destory()
        {
            // Drops the cached highlight textures and area objects along with the hierarchy. A
            // later CreateGUI call refills both.
            for (int i = 0; i < m_lstAreaSelectTexture.Length; i++)
            {
                m_lstAreaSelectTexture[i] = null;
            }
            m_mapAreas.Clear();
            base.Destory();
        }

        /**
         * @brief 生成场景NGUI．
         */
        private void CreateGUI()
        {
            // Builds the panel only once. While the instantiated object exists, later Show calls
            // reuse it.
            if (m_cGUIObject != null)
            {
                return;
            }
            m_cAtlasCountryFlag = Resources.Load(RES_FLAG_ATLAS, typeof(UIAtlas)) as UIAtlas;

            GameObject resMain = Resources.Load(RES_MAIN) as GameObject;
            m_cGUIObject = UnityEngine.Object.Instantiate(resMain) as GameObject;
            // Parents the panel under the scene's center anchor, which is found by its full path
            // from the scene root.
            GameObject anchor = GameObject.Find(GUI_ANCHOR).gameObject;
            SetParent(anchor.transform);

            // Cleared first because the loop below uses Dictionary.Add, and Add throws on a
            // duplicate key.
            m_mapAreas.Clear();
            m_cAreaInfo = m_cGUIObject.transform.Find(GUI_OBJ_AREA_INFO).gameObject;
            m_cLabelName = m_cAreaInfo.transform.Find(GUI_LABEL_AREA_NAME).GetComponent<UILabel>();
            m_cLabelCountry = m_cAreaInfo.transform.Find(GUI_LABEL_AREA_COUNTRY).GetComponent<UILabel>();
            m_cLabelCityNum = m_cAreaInfo.transform.Find(GUI_LABEL_AREA_CITY_NUM).GetComponent<UILabel>();
            m_cLabelFieldNum = m_cAreaInfo.transform.Find(GUI_LABEL_AREA_FIELD_NUM).GetComponent<UILabel>();
            GameObject btnQuit = m_cGUIObject.transform.Find(GUI_BTN_QUIT).gameObject;

            for (int i = 0; i < MAX_AREA_NUM; i++)
            {
                // Reads the area table row for ID i. Its SelectImg field is a Resources path to
                // that area's highlight image.
                AreaTable _AreaTable = Game.Base.Singleton<AreaTableManager>.GetInstance().GetArea(i);
                m_lstAreaSelectTexture[i] = Resources.Load(_AreaTable.SelectImg) as Texture;
            }

            // Keeps the info box hidden until Refresh or a click picks an area.
            m_cAreaInfo.SetActiveRecursively(false);

            GUIComponentEvent evenComponent;

            for (int i = 0; i < MAX_AREA_NUM; i++)
            {
                // The children are named "Area0" through "Area8", so each child's name suffix is
                // also its area ID.
                GameObject area = m_cGUIObject.transform.Find(GUI_OBJ_AREA + i).gameObject;
                GameObject collier = area.transform.Find(GUI_BTN_COLLIDER).gameObject;

                UITexture tempTexture = area.GetComponentInChildren<UITexture>();
                // Every highlight starts empty and disabled. Only the selected area's texture is
                // set later.
                tempTexture.mainTexture = null;
                tempTexture.enabled = false;

                evenComponent = collier.AddComponent<GUIComponentEvent>();
                // The index i is stored with the delegate and comes back to OnArea as arg[0].
                evenComponent.AddIntputDelegate(OnArea, i);

                m_mapAreas.Add(i, area);
            }

            evenComponent = btnQuit.AddComponent<GUIComponentEvent>();
            evenComponent.AddIntputDelegate(OnQuit);
        }

        /**
         * @brief 刷新该界面.
         */
        public void Refresh()
        {
            // Returns without doing anything until Show has built the GUI.
            if (m_cGUIObject == null)
            {
                return;
            }

            // Flags are added with AddChild on every Refresh, after the set from the previous
            // call has been removed from "Flags".
            for (int k = 0; k < m_lstFlags.Count; k++)
            {
                UnityEngine.Object.Destroy(m_lstFlags[k]);
            }
            m_lstFlags.Clear();
            for (int i = 0; i < MAX_AREA_NUM; i++)
            {
                GameObject area = m_mapAreas[i];
                GameObject flagParent = area.transform.Find(GUI_BTN_FLAG_PARENT).gameObject;

                ObjArea objArea = Game.Base.Singleton<AreaManager>.GetInstance().GetArea(i);
                if (objArea != null)
                {
                    if (objArea.HaveCountries != null)
                    {
                        Vector3 pos = Vector3.zero;
                        for (int j = 0; j < objArea.HaveCountries.Length; j++)
                        {
                            int countryID = objArea.HaveCountries[j];
                            string flag = Game.Base.Singleton<CountryTableManager>.GetInstance().GetCountry(countryID).Flag;

                            UISprite sprite = NGUITools.AddChild<UISprite>(flagParent);
                            m_lstFlags.Add(sprite.gameObject);
                            sprite.atlas = m_cAtlasCountryFlag;
                            // The sprite name is built from the country ID, so the atlas needs a
                            // "countyflag" sprite for every country ID that an area lists.
                            sprite.spriteName = "countyflag" + countryID;
                            sprite.pivot = UIWidget.Pivot.Bottom;
                            NGUITools.MakePixelPerfect(sprite.transform);
                            // Lays flags out four per row. Flags j = 0..3 sit side by side from x
                            // = 0, each adding one flag width (localScale.x after
                            // MakePixelPerfect). Every fourth flag starts a new row 20 units
                            // lower, shifted right by half a width per row. With a width of 30,
                            // j=1 lands at (30,0), j=4 at (15,-20), j=5 at (45,-20) and j=8 at
                            // (30,-40).
                            if (j % 4 == 0)
                            {
                                pos.x = 0;
                                pos.y = -20 * (j / 4);
                                if (j != 0)
                                {
                                    pos.x += (sprite.transform.localScale.x / 2) * (j / 4);
                                }
                            }
                            else
                            {
                                pos += new Vector3(sprite.transform.localScale.x, 0, 0);
                            }

                            sprite.transform.localPosition = pos;
                        }
                    }
                }
            }

            // Selects the player's current area, which must be 0..8 or the lookup below throws.
            // Because the selection is set here, a single click on that area enters it right away.
            m_iCurSelectAreaID = GameGlobal.CurrentArea;
            GameObject curArea = m_mapAreas[m_iCurSelectAreaID];
            UITexture srcTexture = curArea.GetComponentInChildren<UITexture>();
            srcTexture.mainTexture = m_lstAreaSelectTexture[m_iCurSelectAreaID];
            srcTexture.enabled = true;
            srcTexture.MakePixelPerfect();

            m_cAreaInfo.SetActiveRecursively(true);
            ObjArea _ObjArea = Game.Base.Singleton<AreaManager>.GetInstance().GetArea(m_iCurSelectAreaID);
            string country = Game.Base.Singleton<CountryTableManager>.GetInstance().GetCountry(_ObjArea.CountryID).Name;

            m_cLabelName.text = _ObjArea.Name;
            m_cLabelCityNum.text = _ObjArea.CityNum.ToString();
            m_cLabelCountry.text = country;
            m_cLabelFieldNum.text = _ObjArea.FieldNum.ToString();
            base.Refresh();
        }

        /**
         * @brief 点击区域事件.
         */
        void OnArea(GUI_INPUT_INFO info, object[] arg)
        {
            // Only clicks act; other input types on the collider are ignored.
            if (info.m_eType != GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
                return;

            int areaID = (int)arg[0];
            // Clears the previous highlight first. When the same area is clicked again, its
            // highlight is cleared here and then set again below.
            if (m_iCurSelectAreaID != -1)
            {
                GameObject lastArea = m_mapAreas[m_iCurSelectAreaID];
                UITexture selectTexture = lastArea.GetComponentInChildren<UITexture>();
                selectTexture.mainTexture = null;
                selectTexture.enabled = false;
            }

            GameObject curArea = m_mapAreas[areaID];
            UITexture tempTexture = curArea.GetComponentInChildren<UITexture>();
            tempTexture.mainTexture = m_lstAreaSelectTexture[areaID];
            tempTexture.enabled = true;
            tempTexture.MakePixelPerfect();

            // A first click on an area only selects it and fills the info box. A click on the area
            // that is already selected enters it.
            if (m_iCurSelectAreaID != areaID)
            {
                m_iCurSelectAreaID = areaID;
                m_cAreaInfo.SetActiveRecursively(true);
                ObjArea _ObjArea = Game.Base.Singleton<AreaManager>.GetInstance().GetArea(m_iCurSelectAreaID);
                string country = Game.Base.Singleton<CountryTableManager>.GetInstance().GetCountry(_ObjArea.CountryID).Name;

                m_cLabelName.text = _ObjArea.Name;
                m_cLabelCityNum.text = _ObjArea.CityNum.ToString();
                m_cLabelCountry.text = country;
                m_cLabelFieldNum.text = _ObjArea.FieldNum.ToString();
            }
            else
            {
                // Entering an area makes it the current area, switches the scene manager to the
                // area view, shows the loading overlay and requests that area's city data by
                // areaID.
                GameGlobal.CurrentArea = areaID;
                Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeArea();
                m_cGUIMgr.GetGUILoading().Show();
                Game.Base.Singleton<SendAgent>.GetInstance().ReqAreaCity(areaID);
            }
        }

        /**
         * @brief 点击返回事件．
         */
        void OnQuit(GUI_INPUT_INFO info, object[] arg)
        {
            if (info.m_eType != GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
                return;

            // Returns to the previous scene when the scene manager reports that it switched;
            // otherwise it falls back to the area scene.
            bool bSwitchScene = Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().ReturnLastScene();
            if (!bSwitchScene)
            {
                Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeArea();
            }
           
        }
    }

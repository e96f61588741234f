/*
 * Builds the role creation panel, where the player picks a sex, a portrait, a country and a name,
 * then sends a create-role request. CreateGUI loads the panel once, splits the portrait atlas into
 * male and female sprite lists, and wires eight country buttons that start hidden. Outside code
 * fills AliveCountry, CountryStates and CountryTuijian and calls Refresh, SetCountryStates and
 * SetTuijianBtn to reveal and mark the countries; OnCountry needs CountryStates set before any
 * click. m_iRoleSex chooses which sprite list m_iSpriteNameIndex points into, and
 * m_iSelectCountryID holds a one-based country id, or -1 until a country is clicked.
 */
using System;
using UnityEngine;
using Game.Base;
using Game.Utili;
using System.Collections.Generic;
using CodeTitans.JSon;

public class GUICreateRole : GUIBase
{
    //GUI path
    private const string ERROR_NAME_NULL = "名字不能为空！";

    private const string RES_MAIN = "GUICreateRole/CreateRole";
    private const string GUI_ROLE_IMAGE = "Dats/RoleImg";
    private const string GUI_ROLE_NAME_INPUT = "Dats/NameInput";
    private const string GUI_COUNTRY_MSG = "Dats/CountryMsg";
    //BUTTON
    private const string GUI_BTN_OK = "All_button/Ok";
    private const string GUI_BTN_MALE = "All_button/Male";
    private const string GUI_BTN_FAMALE = "All_button/Famale";
    private const string GUI_BTN_LEFT = "All_button/Left";
    private const string GUI_BTN_RIGHT = "All_button/Right";
    private const string GUI_BTN_COUNTRY = "All_button/Countrys/Country";

    private const string GUI_OBJ_COUNTRY_SELECT = "Select";
    private const string GUI_BTN_TUIJIAN = "Tuijian";
    private const string GUI_BTN_COUNTRY_NAME = "Txt";

    private UIAtlas m_cAtlasPlayer;
    private UISprite m_cSpriteRoleImg;
    private UIInput m_cInputRoleName;
    private UILabel m_cCountryLable;
    private GameObject m_cBtnMale;
    private GameObject m_cBtnFemale;

    /// <summary>
    /// Slot i holds the button for country id i+1, so every country lookup by id in this class
    /// subtracts one.
    /// </summary>
    private GameObject[] m_lstBtnCountrys = new GameObject[8];
    private Vector3 m_lstCountryBtnDis = new Vector3(150.0f, -140.0f, 0.0f);

    /// <summary>
    /// 0 is male and 1 is female; this value selects which sprite list m_iSpriteNameIndex indexes.
    /// </summary>
    private int m_iRoleSex;

    private List<string> m_lstMaleSpriteNames = new List<string>();
    private List<string> m_lstFemaleSpriteNames = new List<string>();

    /// <summary>
    /// -1 means no country has been chosen yet, and OnOkButton refuses to send until a country
    /// click sets it.
    /// </summary>
    private int m_iSelectCountryID = -1;
    private int m_iSpriteNameIndex = 0;
    /// <summary>
    /// Holds one-based country ids; m_lstCountryStates is indexed by id minus one, where state 2
    /// marks a country as unavailable.
    /// </summary>
    private int[] m_lstAliveCountry;
    private int[] m_lstCountryStates;
    /// <summary>
    /// Recommended country id; -1, or any id outside 1 to 8, shows no recommendation badge.
    /// </summary>
    private int m_nTuijian = -1;

    public GUICreateRole(GUIManager mgr) : base(mgr)
    {

    }

    public override void Initialize()
    {

    }

    void CreateGUI()
    {
        // Builds only once, so later Show calls just reposition the existing panel.
        if (m_cGUIObject != null)
            return;

        //create
        GameObject _Anchor = GameObject.Find("ROOT/Anchor_Center");
        GameObject _Panel = Resources.Load(RES_MAIN) as GameObject;
        m_cGUIObject = GameObject.Instantiate(_Panel) as GameObject;

        SetParent(_Anchor.transform);

        m_cAtlasPlayer = Resources.Load("Atlas/Role/PlayerIconBig", typeof(UIAtlas)) as UIAtlas;
        m_lstMaleSpriteNames.Clear();
        m_lstFemaleSpriteNames.Clear();

        String[] _spriteNames = m_cAtlasPlayer.GetListOfSprites().ToArray();
        for (int i = 0; i < _spriteNames.Length; i++)
        {
            // Any sprite whose name contains 'nan' goes to the male list and every other sprite
            // goes to the female list, with atlas order kept within each list.
            if (_spriteNames[i].Contains("nan"))
                m_lstMaleSpriteNames.Add(_spriteNames[i]);
            else
                m_lstFemaleSpriteNames.Add(_spriteNames[i]);
        }

        m_cSpriteRoleImg = m_cGUIObject.gameObject.transform.Find(GUI_ROLE_IMAGE).GetComponent<UISprite>();
        m_cInputRoleName = m_cGUIObject.gameObject.transform.Find(GUI_ROLE_NAME_INPUT).GetComponent<UIInput>();
        m_cCountryLable = m_cGUIObject.gameObject.transform.Find(GUI_COUNTRY_MSG).GetComponent<UILabel>();
        GameObject _okButton = m_cGUIObject.gameObject.transform.Find(GUI_BTN_OK).gameObject;
        GameGUIUtility.SetRedImageButtonEnable(_okButton, true);
        m_cBtnMale = m_cGUIObject.gameObject.transform.Find(GUI_BTN_MALE).gameObject;
        m_cBtnFemale = m_cGUIObject.gameObject.transform.Find(GUI_BTN_FAMALE).gameObject;
        GameObject _leftButton = m_cGUIObject.gameObject.transform.Find(GUI_BTN_LEFT).gameObject;
        GameObject _rightButton = m_cGUIObject.gameObject.transform.Find(GUI_BTN_RIGHT).gameObject;
        // Typed characters are filtered by the font glyph check in Validator.
        m_cInputRoleName.validator = Validator;

        for(int i = 0; i < 8; ++i)
        {
            // Button paths run from Country1 to Country8, and the delegate receives the one-based
            // id i+1, which OnCountry reads from arg[0].
            m_lstBtnCountrys[i] = m_cGUIObject.gameObject.transform.Find(GUI_BTN_COUNTRY + (i + 1)).gameObject;
            GUIComponentEvent _ev = m_lstBtnCountrys[i].AddComponent<GUIComponentEvent>();
            _ev.AddIntputDelegate(OnCountry, i + 1);
            // Country buttons stay hidden until Refresh shows the alive ones.
            m_lstBtnCountrys[i].SetActiveRecursively(false);
        }

        GUIComponentEvent _event = _okButton.AddComponent<GUIComponentEvent>();
        _event.AddIntputDelegate(OnOkButton);
        _event = m_cBtnMale.AddComponent<GUIComponentEvent>();
        _event.AddIntputDelegate(OnSexMaleButton);
        _event = m_cBtnFemale.AddComponent<GUIComponentEvent>();
        _event.AddIntputDelegate(OnSexFemaleButton);
        _event = _leftButton.AddComponent<GUIComponentEvent>();
        _event.AddIntputDelegate(OnImageLeftButton);
        _event = _rightButton.AddComponent<GUIComponentEvent>();
        _event.AddIntputDelegate(OnImageRightButton);

        // The panel opens with male selected and the first male portrait shown, matching the
        // default m_iRoleSex of 0 and sprite index 0.
        SetRoleSexSelect(0);

        m_cSpriteRoleImg.atlas = m_cAtlasPlayer;
        m_cSpriteRoleImg.spriteName = m_lstMaleSpriteNames[m_iSpriteNameIndex];		
    }

    char Validator(string currentText, char nextChar)
    {
        // A character is accepted only if the name label's bitmap font has a glyph for it;
        // otherwise '\0' is returned.
        bool _ret = ((m_cInputRoleName.label.font.bmFont.GetGlyph((int)nextChar)) != null);
        if (_ret)
        {
            currentText = GameLogicManager.ReplaceFilterTxt(currentText);
            return nextChar;
        }
        return '\0';
    }

    override public void Show()
    {
        CreateGUI();
        // The panel is shown by moving it back to the origin, and Hiden moves it far off screen.
        SetLocalPos(0.0f,0.0f);
    }

    override public void Hiden()
    {
        SetLocalPos(Vector3.one * 10000.0f);
    }

    /// <summary>
    /// Clears the Select marker on all eight buttons, then turns on the marker for the given
    /// one-based id, so index must be 1 to 8.
    /// </summary>
    public void SelectCountryBtn(int index)
    {
        for (int i = 0; i < m_lstBtnCountrys.Length; ++i)
        {
            GameObject _xuanzhong = m_lstBtnCountrys[i].gameObject.transform.Find(GUI_OBJ_COUNTRY_SELECT).gameObject;
            _xuanzhong.SetActiveRecursively(false);
        }

        m_lstBtnCountrys[index - 1].transform.Find(GUI_OBJ_COUNTRY_SELECT).gameObject.SetActiveRecursively(true);
    }

    public void SetTuijianBtn(int nCountry)
    {
        for (int i = 0; i < m_lstBtnCountrys.Length; ++i)
        {
            GameObject _Tuijian = m_lstBtnCountrys[i].gameObject.transform.Find(GUI_BTN_TUIJIAN).gameObject;
            _Tuijian.SetActiveRecursively(false);
        }

        // Any id outside 1 to 8, such as -1 for none, leaves every badge hidden.
        if (nCountry <= m_lstBtnCountrys.Length && nCountry > 0)
        {
            m_lstBtnCountrys[nCountry - 1].transform.Find(GUI_BTN_TUIJIAN).gameObject.SetActiveRecursively(true);
        }
        
    }

    /// <summary>
    /// arr is indexed by slot, so arr[2] describes country 3, and it must not hold more than eight
    /// entries. State 1 shows the name text, state 2 grays the button, and any other value leaves
    /// the button as it is.
    /// </summary>
    public void SetCountryStates(int[] arr)
    {
        for (int i = 0; i < arr.Length; i++)
        {
            if (arr[i] == 1)
            {
                GameObject _txt = m_lstBtnCountrys[i].gameObject.transform.Find(GUI_BTN_COUNTRY_NAME).gameObject;
                _txt.SetActiveRecursively(true);
            }
            else if (arr[i] == 2)
            {
                GameGUIUtility.SetGameObjectColor(m_lstBtnCountrys[i], Color.gray);
            }
        }
    }
    private void OnCountry(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            //任意选择国家 输入框可以开始选择
            GameObject _okButton = m_cGUIObject.gameObject.transform.Find(GUI_BTN_OK).gameObject;
            // Each click first re-enables the OK button, undoing any disable left by an earlier
            // click on an unavailable country.
            GameGUIUtility.SetRedImageButtonEnable(_okButton, true);

            int _index = (int)arg[0];
            SelectCountryBtn(_index);
            m_iSelectCountryID = _index;

            GameGUIUtility.SetGameObjectColor(m_cGUIObject.gameObject.transform.Find(GUI_BTN_OK).gameObject, Color.white);

	        // Picking a country other than the recommended one shows the general selection text,
	        // while picking the recommended one (when one is set) shows the reward explanation.
	        // For example, with m_nTuijian 3, clicking 5 shows SelCountry and clicking 3 shows
	        // EnterGameJiangliShuoMing.
	        if(m_nTuijian != _index)
            {
                m_cCountryLable.text = Singleton<ConfigTableManager>.GetInstance().SelCountry;
            }
            else if(m_nTuijian > -1)
            {
                string txt = Singleton<ConfigTableManager>.GetInstance().EnterGameJiangliShuoMing;
                m_cCountryLable.text = txt;
            }
		

            //不可用国家点击给予提示
            if (m_lstCountryStates[_index - 1] == 2)
            {
                // State 2 overrides the label set above and grays and disables OK. The id still
                // stays selected, and OnOkButton then ignores the click if that id is also in the
                // alive list.
                m_cCountryLable.text = "[b3aaa0]此国家已灭亡或首都封地数达到上限(不可选)";
                GameGUIUtility.SetGameObjectColor(_okButton, Color.gray);
                GameGUIUtility.SetRedImageButtonEnable(_okButton, false);
            }

        }
    }

    private void OnOkButton(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            //当前默认选择国家
            if (m_iSelectCountryID == -1)
            {
                // A message is shown and nothing is sent while no country has been clicked.
                m_cGUIMgr.GetMessage().ShowMessageYes("请先选择国家!");
                return;
            }

            // The click is silently ignored if the chosen country is alive and in state 2 at its
            // slot (country id minus one).
            for(int i = 0; i < m_lstAliveCountry.Length;i++)
            {
                if (m_iSelectCountryID == m_lstAliveCountry[i] && m_lstCountryStates[m_iSelectCountryID - 1] == 2)
                    return;
            }

            // The name is read after the country checks; an empty name and a name caught by the
            // word filter each stop the submit with their own message.
            string _name = GetRoleName();
            int csex = m_iRoleSex;

            if (_name.Equals(string.Empty))
            {
                m_cGUIMgr.GetMessage().ShowMessageYes(ERROR_NAME_NULL);
                return;
            }
			if(GameLogicManager.CheckFilterTxt(_name))
			{
				m_cGUIMgr.GetMessage().ShowMessageYes("名字非法，请重新创建角色!");
				return;
			}
			
            // The chosen portrait is mapped back to its position in the full atlas list, because
            // the per-sex lists use their own indexes. For example, atlas [nan1, nv1, nan2] gives
            // male list [nan1, nan2]; male index 1 is 'nan2', found at atlas index 2, so _icon is
            // 2.
            string _sprite = csex == 0 ? m_lstMaleSpriteNames[m_iSpriteNameIndex] : m_lstFemaleSpriteNames[m_iSpriteNameIndex];
            String[] _spriteNames = m_cAtlasPlayer.GetListOfSprites().ToArray();
            int _icon = 0;
            for (_icon = 0; _icon < _spriteNames.Length; ++_icon)
            {
                if (_spriteNames[_icon].Equals(_sprite))
                    break;
            }
            // Sends the name, the atlas icon index, the sex (0 or 1) and the one-based country id.
            Singleton<SendAgent>.GetInstance().CreateRole(_name, _icon, csex,m_iSelectCountryID);
        }
    }

    private void OnSexMaleButton(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            SetRoleSexSelect(0);
            m_iRoleSex = 0;
            // The index resets to 0 because the male and female lists can differ in length, so an
            // index from the other list might not fit this one.
            m_iSpriteNameIndex = 0;
            m_cSpriteRoleImg.spriteName = m_lstMaleSpriteNames[m_iSpriteNameIndex];
        }
    }

    private void OnSexFemaleButton(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            SetRoleSexSelect(1);
            m_iRoleSex = 1;
            m_iSpriteNameIndex = 0;
            m_cSpriteRoleImg.spriteName = m_lstFemaleSpriteNames[m_iSpriteNameIndex];
        }
    }

    private string GetRoleName()
    {
        if (m_cInputRoleName != null)
            return m_cInputRoleName.text;
        return string.Empty;
    }

    private void OnImageLeftButton(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Moves back one portrait, wrapping from the first to the last of the current sex's
            // list; for example, with four male sprites, index 0 becomes 3.
            if (m_iSpriteNameIndex > 0)
                m_iSpriteNameIndex--;
            else if (m_iRoleSex == 0)
            {
                m_iSpriteNameIndex = m_lstMaleSpriteNames.Count - 1;
            }
            else
            {
                m_iSpriteNameIndex = m_lstFemaleSpriteNames.Count - 1;
            }

            if (m_iRoleSex == 0)
            {
                m_cSpriteRoleImg.spriteName = m_lstMaleSpriteNames[m_iSpriteNameIndex];
            }
            else
            {
                m_cSpriteRoleImg.spriteName = m_lstFemaleSpriteNames[m_iSpriteNameIndex];
            }
        }
    }

    private void OnImageRightButton(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if (m_iRoleSex == 0)
            {
                // Moves forward one portrait, wrapping from the last back to index 0.
                if (m_iSpriteNameIndex < m_lstMaleSpriteNames.Count - 1)
                {
                    m_iSpriteNameIndex++;
                }
                else
                {
                    m_iSpriteNameIndex = 0;
                }
                m_cSpriteRoleImg.spriteName = m_lstMaleSpriteNames[m_iSpriteNameIndex];
            }
            else
            {
                if (m_iSpriteNameIndex < m_lstFemaleSpriteNames.Count - 1)
                {
                    m_iSpriteNameIndex++;
                }
                else
                {
                    m_iSpriteNameIndex = 0;
                }
                m_cSpriteRoleImg.spriteName = m_lstFemaleSpriteNames[m_iSpriteNameIndex];
            }
        }
    }

    private void OnCountryButton(GUI_INPUT_INFO info, object[] obj)
    {
    }


    private void SetRoleSexSelect(int sex)
    {
        // Each sex button reuses a child named Select, the same name as the country selection
        // marker; sex 0 marks male and any other value marks female.
        GameObject _man = m_cBtnMale.gameObject.transform.Find(GUI_OBJ_COUNTRY_SELECT).gameObject;
        GameObject _girl = m_cBtnFemale.gameObject.transform.Find(GUI_OBJ_COUNTRY_SELECT).gameObject;

        if (sex == 0)
        {
            _man.gameObject.SetActiveRecursively(true);
            _girl.gameObject.SetActiveRecursively(false);
        }
        else
        {
            _man.gameObject.SetActiveRecursively(false);
            _girl.gameObject.SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// Needs AliveCountry set and CreateGUI already run. Each alive id from 1 to 8 has its button
    /// shown and its selection marker cleared, and ids outside that range are skipped.
    /// </summary>
    public override void Refresh()
    {
        for (int i = 0; i < m_lstAliveCountry.Length; i++)
        {
            int _index = m_lstAliveCountry[i];
            if (_index <= 0 || _index > m_lstBtnCountrys.Length)
            {
                continue;
            }
            m_lstBtnCountrys[_index - 1].SetActiveRecursively(true);
            m_lstBtnCountrys[_index - 1].transform.Find(GUI_OBJ_COUNTRY_SELECT).gameObject.SetActiveRecursively(false);

            m_lstBtnCountrys[i].transform.Find(GUI_BTN_TUIJIAN).gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// One-based ids of the countries that get a visible button on Refresh.
    /// </summary>
    public int[] AliveCountry
    {
        get { return m_lstAliveCountry; }
        set { m_lstAliveCountry = value; }
    }

    /// <summary>
    /// Read by OnCountry and OnOkButton at id minus one, so it must be set before any country
    /// click.
    /// </summary>
    public int[] CountryStates
    {
        get { return m_lstCountryStates; }
        set { m_lstCountryStates = value; }
    }

    /// <summary>
    /// Read by OnCountry to choose the country label text.
    /// </summary>
    public int CountryTuijian
    {
        get { return m_nTuijian; }
        set { m_nTuijian = value; }
    }
}

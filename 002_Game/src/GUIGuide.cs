/*
 * Runs a tutorial overlay: GUIGuideManager calls Show, SetLayer and SetGuideTable with a
 * GuideTable row, which creates the overlay prefab once, positions it and starts a typewriter
 * text. Each control object named by the row is taken from its owning GUI, reparented under the
 * overlay's "Parent" child at z -40, and given an extra GUIComponentEvent that sends clicks to
 * OnPressGuideObj while its own event component is disabled. Display-only objects are taken the
 * same way but send clicks to OnPressShowObj. The original parent and local position of every
 * taken object are kept in dictionaries so the Remove methods can put it back. Update advances the
 * text, the effect animations and an optional delayed control lookup. A click on a control object
 * restores the objects, hides the overlay, records the guide as ended, forwards the click to the
 * original event component and asks the next guide's GUI to check for a guide.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game.Base;

public class GUIGuide : GUIBase
{
    /// <summary>
    /// Scene path of the anchor the overlay is attached to through SetParent.
    /// </summary>
    const string GUI_ANCHOR = "ROOT/Anchor_Center";
    const string RES_MAIN = "GUIGuide/Guide";
    /// <summary>
    /// Prefab used when the row's IGuideSize is non-zero; RES_MAIN is used for 0.
    /// </summary>
    const string RES_MAIN_SMALL = "GUIGuide/Guide_small";
    const string RES_ATLAS = "Atlas/Effect/Effect";

    /// <summary>
    /// Names of children looked up on each new overlay instance.
    /// </summary>
    const string GUI_OBJ_TXT = "TxtPanel";
    const string GUI_OBJ_PARENT = "Parent";
    const string GUI_OBJ_BLACK = "Black";


    /// <summary>
    /// Typewriter state: the total is the text length times 1.0 s, and the current time is advanced
    /// by Update.
    /// </summary>
    float m_fShowTotalTime = 0.0f;
    float m_CurrentShowTime = 0.0f;
    string m_strShowTxt = string.Empty;
    /// <summary>
    /// Container under which borrowed control and display objects are reparented.
    /// </summary>
    GameObject m_cControlObjParent;
    GameObject m_cTxtPanel;
    UIPanel m_cGuidePanel;

    UIAtlas m_cAtlasEffect;


    /// <summary>
    /// Control objects keyed by their path in the row, with their original local position and
    /// parent kept for restoring.
    /// </summary>
    Dictionary<string, GameObject> m_mapGuidePanelObj = new Dictionary<string, GameObject>();
    Dictionary<GameObject, Vector3> m_mapGuidePanelOldLocalPos = new Dictionary<GameObject, Vector3>();
    Dictionary<GameObject, Transform> m_mapGuidePanelOldParent = new Dictionary<GameObject, Transform>();

    /// <summary>
    /// Display-only objects keyed by path, with their original local position and parent; an object
    /// moves between these maps and the control maps when it is both.
    /// </summary>
    Dictionary<string, GameObject> m_mapShowPanelObj = new Dictionary<string, GameObject>();
    Dictionary<GameObject, Vector3> m_mapShowPanelOldLocalPos = new Dictionary<GameObject, Vector3>();
    Dictionary<GameObject, Transform> m_mapShowPanelOldParent = new Dictionary<GameObject, Transform>();




    int m_iCurEffectSpriteIndex = 1;
    /// <summary>
    /// -1 means no guide is active.
    /// </summary>
    int m_iCurGuideID = -1;
    GuideTable m_cCurGuideTable = null;


    /// <summary>
    /// Parallel lists: the animation at index i drives the sprite at index i, and
    /// DeleteEffectAnimation relies on that pairing.
    /// </summary>
    List<TDAnimation> m_lstGuideEffectAnimations = new List<TDAnimation>();
    List<UISprite> m_lstGuideEffectSprites = new List<UISprite>();
    int m_iMaxEffectSpriteNum;

    float m_fDtTime;

    /// <summary>
    /// True while characters are still being revealed; OnPressGuideObj ignores clicks then.
    /// </summary>
    bool m_bIsTextAnimatining = false;


    /// <summary>
    /// Countdown for a delayed control lookup started by SetGuideTable and finished in Update.
    /// </summary>
    bool m_bStartControlDelay = false;
    float m_fControlObjDelayTime = 0.0f;


    public GUIGuide(GUIManager guiMgr)
        : base(guiMgr)
    {
        // Default layer; SetLayer may change it per guide.
        m_eLayer = GUILAYER.GUI_GUIDE;
    }

    public override void Initialize()
    {
    }

    /// <summary>
    /// Does nothing if the overlay already exists. Reads m_cCurGuideTable, so SetGuideTable assigns
    /// the row before calling. The Black backdrop is active only when GuideShader is 1.
    /// </summary>
    void CreateGUIGuide(int size)
    {
        if (m_cGUIObject != null)
            return;


        m_cAtlasEffect = Resources.Load(RES_ATLAS, typeof(UIAtlas)) as UIAtlas;



        GameObject pAnchor  = GameObject.Find(GUI_ANCHOR);
        GameObject pRes;
        if (size == 0)
        {
            pRes = Resources.Load(RES_MAIN) as GameObject;
        }
        else
        {
            pRes = Resources.Load(RES_MAIN_SMALL) as GameObject;
        }
        
        m_cGUIObject = GameObject.Instantiate(pRes) as GameObject;
        GameObject pblack = m_cGUIObject.transform.Find(GUI_OBJ_BLACK).gameObject;
        if (m_cCurGuideTable.GuideShader == 1)
        {
            pblack.SetActiveRecursively(true);
        }
        else
        {
            pblack.SetActiveRecursively(false);
        }
        
        m_cControlObjParent = m_cGUIObject.transform.Find(GUI_OBJ_PARENT).gameObject;
        m_cTxtPanel = m_cGUIObject.transform.Find(GUI_OBJ_TXT).gameObject;
        m_cGuidePanel = m_cGUIObject.GetComponent<UIPanel>();
        SetParent(pAnchor.transform);
    }



    /// <summary>
    /// With nSetLayer &gt; 0 the overlay goes one layer above the row's target GUI, falling back to
    /// GUI_MENU1 when that GUI is not found; otherwise it uses GUI_GUIDE. The manager passes 1 when
    /// GuideShader is 0.
    /// </summary>
    public void SetLayer(GuideTable t , int nSetLayer)
    {
        if (nSetLayer > 0)
        {
            GUIBase guiBase = m_cGUIMgr.GetGUI(t.GuideGUIID);
            if (guiBase != null)
            {

                m_eLayer = guiBase.Layer + 1;
            }
            else
            {
                m_eLayer = GUILAYER.GUI_MENU1;
            }
        }
        else
        {
            m_eLayer = GUILAYER.GUI_GUIDE;
        }
    }


    public override void Show()
    {
        // Resets the position to the origin, undoing the far-away offset Hiden applies.
        SetLocalPos(0.0f, 0.0f);
        base.Show();
    }


    /// <summary>
    /// Returns false only when the immediate control lookup fails; in that case the guide is
    /// recorded as ended, all borrowed objects are restored and the overlay is hidden. Control
    /// objects are taken before display objects here, and the display loop takes over an object
    /// that is already a control.
    /// </summary>
    public bool SetGuideTable(GuideTable t)
    {

        m_iCurGuideID = t.ID;
        m_cCurGuideTable = t;
        CreateGUIGuide(m_cCurGuideTable.IGuideSize);


        SetLocalPos(t.PosX, t.PosY);
        SetGuideTxt(t.GuideTxt);


        // With a delay the control lookup runs later from Update, which ends the step the same way
        // when no control is found.
        if (t.DelayTime > 0)
        {
            m_fControlObjDelayTime = t.DelayTime;
            m_bStartControlDelay = true;
        }
        else
        {
            bool bControlFond = CheckGUIGameObject();
            if (!bControlFond)
            {
                GameLog.Log("没有找到控制物体！");

                Singleton<GUIGuideManager>.GetInstance().SaveEndGuide(m_iCurGuideID, 1);
                m_iCurGuideID = -1;
                m_cCurGuideTable = null;

                DeleteEffectAnimation();
                RemoveShowGameObject();
                RemoveControlGameObject();

                Hiden();
                return false;
            }

        }



        // Uses index i in LstGuideShowObjPaths and lstGuideShowObjMsgs too, so those arrays must
        // be at least as long as LstShowGUIID. Entries with path "0", GUI id 0 or GUI id -1 are
        // skipped.
        for (int i = 0; i < m_cCurGuideTable.LstShowGUIID.Length; ++i)
        {
            if (m_cCurGuideTable.LstGuideShowObjPaths[i].Equals("0") || m_cCurGuideTable.LstShowGUIID[i] == 0)
                continue;

            if (m_cCurGuideTable.LstShowGUIID[i] != -1)
            {
                GUIBase guiBase = m_cGUIMgr.GetGUI(m_cCurGuideTable.LstShowGUIID[i]);
                GameObject obj = guiBase.FindGameObject(m_cCurGuideTable.LstGuideShowObjPaths[i]);
                string strObjMsg = m_cCurGuideTable.lstGuideShowObjMsgs[i];

                //目前排除点击的控件和显示的控件是同一个控件

                if (m_mapGuidePanelObj.ContainsKey(m_cCurGuideTable.LstGuideShowObjPaths[i]))
                {
                    // An object that is both control and display is moved out of the control map;
                    // AddShowGameObject then transfers its saved state and replaces its click
                    // handler.
                    obj = m_mapGuidePanelObj[m_cCurGuideTable.LstGuideShowObjPaths[i]];
                    m_mapGuidePanelObj.Remove(m_cCurGuideTable.LstGuideShowObjPaths[i]);
                }



                // A missing or inactive display object is only logged and skipped, unlike a
                // missing control object, which ends the guide.
                if (obj == null || !obj.active)
                {
                    GameLog.Log("GUIGuideManager : 没有找到物体 " + guiBase.ID + " " + m_cCurGuideTable.LstGuideShowObjPaths[i]);
                    continue;
                }

                // Dictionary.Add throws if the same path appears twice in one row.
                m_mapShowPanelObj.Add(m_cCurGuideTable.LstGuideShowObjPaths[i], obj);
                AddShowGameObject(obj, strObjMsg);

            }

        }

        return true;
    }

    /// <summary>
    /// Returns false when there is no row, or as soon as a listed control object is missing,
    /// inactive or has its collider disabled. Objects taken before that failure stay taken, and the
    /// callers restore them. Paths "0" are skipped. When no control path remains, the Black
    /// backdrop gets a handler with a null argument, so clicking it ends the guide.
    /// </summary>
    bool CheckGUIGameObject()
    {
        if (m_cCurGuideTable == null)
            return false;

        bool bhavecontrol = false;
        GUIBase guiBase = m_cGUIMgr.GetGUI(m_cCurGuideTable.GuideGUIID);

        foreach (string strPath in m_cCurGuideTable.LstGuideObjPaths)
        {
            if (strPath.Equals("0"))
                continue;



            GameObject obj = guiBase.FindGameObject(strPath);

            //目前判断不允许点击的控件和显示的控件是同一个控件

            if (m_mapShowPanelObj.ContainsKey(strPath))
            {
                // During a delayed lookup, display objects were taken first, so an object already
                // taken as a display object is reclaimed here as a control.
                obj = m_mapShowPanelObj[strPath];
                m_mapShowPanelObj.Remove(strPath);
            }


            if (obj == null || !obj.active || !obj.transform.collider.enabled)
            {
                GameLog.Log("GUIGuideManager : 没有找到物体 " + guiBase.ID + "   " + strPath);
                return false;
            }


            GameLog.Log("GUIGuideManager : 找到控制物体 " + guiBase.ID + "   " + strPath);
            bhavecontrol = true;
            m_mapGuidePanelObj.Add(strPath, obj);
            AddControlGameObject(obj);

            // The string "null" in GuideEffect means no pointer effect.
            if (!m_cCurGuideTable.GuideEffect.Equals("null"))
            {
                UISprite spriteEffect = AddGuideEffect(obj);
            }

        }

        if (!bhavecontrol)
        {
           GameObject black = m_cGUIObject.transform.Find(GUI_OBJ_BLACK).gameObject;
           GUIComponentEvent gbEvent = black.AddComponent<GUIComponentEvent>();
           gbEvent.AddIntputDelegate(OnPressGuideObj, null);
        }
        else
        {
            GameObject black = m_cGUIObject.transform.Find(GUI_OBJ_BLACK).gameObject;
            GUIComponentEvent gbEvent = black.AddComponent<GUIComponentEvent>();
            gbEvent.RemoveInputDelegate();
        }
        return true;
    }


    /// <summary>
    /// "null" hides the text panel. For a 20-character text the window is 20 s, while DrawText
    /// reveals one character every 0.05 s, so the whole text shows after about 1 s and the label
    /// keeps being rewritten until the window ends.
    /// </summary>
    void SetGuideTxt(string txt)
    {
        if (m_cGUIObject == null)
            return;

        if (txt.Equals("null"))
        {
            m_cTxtPanel.SetActiveRecursively(false);
        }
        else
        {
            m_cTxtPanel.SetActiveRecursively(true);

            
            float fShowInternalTime = 1.0f;
            m_strShowTxt = txt;
            m_fShowTotalTime = txt.Length * fShowInternalTime;
            
            m_CurrentShowTime = 0.0f;
        }

    }


    void DrawText()
    {
        if (m_cGUIObject == null)
            return;

        if (!m_cTxtPanel.active)
            return;


        if (m_CurrentShowTime <= m_fShowTotalTime)
        {
            // For example, at 0.37 s this gives 7 characters; values past the length are clamped
            // below, which also ends the animating state.
            int charNum = (int)(m_CurrentShowTime / 0.05f);
            m_bIsTextAnimatining = true;
            UILabel label = m_cTxtPanel.GetComponentInChildren<UILabel>();

            if (charNum > m_strShowTxt.Length)
            {
                charNum = m_strShowTxt.Length;
                m_bIsTextAnimatining = false;
            }
            
            label.text = m_strShowTxt.Substring(0, charNum);
        }
    }


    /// <summary>
    /// Clears all six maps without moving any object back, so callers run RemoveShowGameObject and
    /// RemoveControlGameObject first. The overlay is moved far away before hiding, and Show moves
    /// it back.
    /// </summary>
    public override void Hiden()
    {
        m_mapShowPanelObj.Clear();
        m_mapShowPanelOldParent.Clear();
        m_mapShowPanelOldLocalPos.Clear();
        m_mapGuidePanelObj.Clear();
        m_mapGuidePanelOldParent.Clear();
        m_mapGuidePanelOldLocalPos.Clear();
        SetLocalPos(new Vector3(10000 ,10000 , 10000));
        base.Hiden();
        Destory();
    }

    public override void Destory()
    {
        base.Destory();
    }

    public override bool Update()
    {

        if (m_cGUIObject != null && m_bShow)
        {
            // Advances by the fixed time step on every call, whatever the real frame time is.
            m_CurrentShowTime += Time.fixedDeltaTime;


            DrawText();

            EffectAnimationsUpdate();

            // Runs the deferred control lookup once the delay reaches zero or below, with the same
            // ending as SetGuideTable when it fails.
            if (m_bStartControlDelay)
            {
                if (m_fControlObjDelayTime > 0)
                {
                    m_fControlObjDelayTime -= Time.fixedDeltaTime;
                }
                else
                {
                    m_bStartControlDelay = false;
                    m_fControlObjDelayTime = 0.0f;
                    if (!CheckGUIGameObject())
                    {
                        GameLog.Log("没有找到控制物体！");
                        Singleton<GUIGuideManager>.GetInstance().SaveEndGuide(m_iCurGuideID, 1);
                        m_iCurGuideID = -1;
                        m_cCurGuideTable = null;
                        DeleteEffectAnimation();
                        RemoveShowGameObject();
                        RemoveControlGameObject();
                        Hiden();
                    }
                }
            }
        }
        return true;

    }




    /// <summary>
    /// If the object is already a display object, its saved parent and position move to the control
    /// maps without a second reparent, the display handler is removed and the original component is
    /// re-enabled, then it is disabled again and wrapped in a control handler. Otherwise the
    /// original parent and position are saved, the object is moved under the container at z -40,
    /// and any original component is disabled and passed as the handler's argument. A null argument
    /// sends clicks to the no-original branch of OnPressGuideObj.
    /// </summary>
    GameObject AddControlGameObject(GameObject obj)
    {
        if (m_mapShowPanelOldParent.ContainsKey(obj))
        {
            m_mapGuidePanelOldLocalPos.Add(obj, m_mapShowPanelOldLocalPos[obj]);
            m_mapGuidePanelOldParent.Add(obj, m_mapShowPanelOldParent[obj]);
            m_mapShowPanelOldParent.Remove(obj);
            m_mapShowPanelOldLocalPos.Remove(obj);
            RemoveGuideGuiComponentEvent(obj);
            
            GUIComponentEvent cEvent = obj.GetComponent<GUIComponentEvent>();
            cEvent.enabled = false;

            GUIComponentEvent newEvent = obj.gameObject.AddComponent<GUIComponentEvent>();
            newEvent.AddIntputDelegate(OnPressGuideObj, new object[] { cEvent });
            return obj;
        }
        else
        {
            Vector3 localpos = obj.transform.localPosition;
            Transform oldParent = obj.transform.parent;

            obj.transform.parent = m_cControlObjParent.transform;
            obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, -40);
            m_mapGuidePanelOldLocalPos.Add(obj, localpos);
            m_mapGuidePanelOldParent.Add(obj, oldParent);

            NGUITools.MarkParentAsChanged(obj);
            GUIComponentEvent cgb = obj.GetComponent<GUIComponentEvent>();
            if (cgb != null)
            {
                cgb.enabled = false;
            }
            
            GUIComponentEvent gb = obj.gameObject.AddComponent<GUIComponentEvent>();
            gb.AddIntputDelegate(OnPressGuideObj, new object[] { cgb });

            return obj;
        }

    }

    /// <summary>
    /// Mirror of AddControlGameObject for display objects: the click handler carries the message
    /// string shown by OnPressShowObj instead of the original event component.
    /// </summary>
    void AddShowGameObject(GameObject showObj,string showMsg)
    {

        if (m_mapGuidePanelOldParent.ContainsKey(showObj))
        {
            m_mapShowPanelOldLocalPos.Add(showObj, m_mapGuidePanelOldLocalPos[showObj]);
            m_mapShowPanelOldParent.Add(showObj, m_mapGuidePanelOldParent[showObj]);
            m_mapGuidePanelOldParent.Remove(showObj);
            m_mapGuidePanelOldLocalPos.Remove(showObj);
            RemoveGuideGuiComponentEvent(showObj);
            GUIComponentEvent cEvent = showObj.GetComponent<GUIComponentEvent>();
            cEvent.enabled = false;
            
            GUIComponentEvent newEvent = showObj.gameObject.AddComponent<GUIComponentEvent>();
            newEvent.AddIntputDelegate(OnPressShowObj, new object[] { showMsg });
        }
        else
        {
            Vector3 localpos = showObj.transform.localPosition;
            Transform oldParent = showObj.transform.parent;

                   
            showObj.transform.parent = m_cControlObjParent.transform;
            NGUITools.MarkParentAsChanged(showObj);
            showObj.transform.localPosition = new Vector3(showObj.transform.localPosition.x, showObj.transform.localPosition.y, -40);



            GUIComponentEvent cgb = showObj.GetComponent<GUIComponentEvent>();
            if (cgb != null)
            {
                cgb.enabled = false;
            }
            
            GUIComponentEvent gb = showObj.gameObject.AddComponent<GUIComponentEvent>();
            gb.AddIntputDelegate(OnPressShowObj, new object[]{showMsg});



            m_mapShowPanelOldLocalPos.Add(showObj, localpos);
            m_mapShowPanelOldParent.Add(showObj, oldParent);
        }


    }

    /// <summary>
    /// An object whose saved parent was null is destroyed instead of being restored. Others get
    /// their parent and position back, and their guide handlers are removed. The display maps are
    /// cleared here, while the control maps are cleared by Hiden.
    /// </summary>
    void RemoveShowGameObject()
    {
        foreach (GameObject o in m_mapShowPanelOldParent.Keys)
        {
            if (m_mapShowPanelOldParent[o] == null)
            {
                GameObject.Destroy(o);
            }
            else
            {
                o.transform.parent = m_mapShowPanelOldParent[o];
                o.transform.localPosition = m_mapShowPanelOldLocalPos[o];
                NGUITools.MarkParentAsChanged(o);
                GUIComponentEvent[] cEvents = o.GetComponents<GUIComponentEvent>();
                RemoveGuideGuiComponentEvent(o);
            }
        }
        m_mapShowPanelObj.Clear();
        m_mapShowPanelOldParent.Clear();
        m_mapShowPanelOldLocalPos.Clear();
    }

    /// <summary>
    /// Same restore as RemoveShowGameObject for control objects.
    /// </summary>
    void RemoveControlGameObject()
    {
        foreach (GameObject o in m_mapGuidePanelOldParent.Keys)
        {
            if (m_mapGuidePanelOldParent[o] == null)
            {
                GameObject.Destroy(o);
            }
            else
            {
                o.transform.parent = m_mapGuidePanelOldParent[o];
                NGUITools.MarkParentAsChanged(o);
                o.transform.localPosition = m_mapGuidePanelOldLocalPos[o];
                RemoveGuideGuiComponentEvent(o);
            }
        }


    }


    /// <summary>
    /// Relies on the convention that added guide handlers are enabled and the original component is
    /// disabled: every enabled GUIComponentEvent on the object is destroyed and every disabled one
    /// is re-enabled.
    /// </summary>
    public void RemoveGuideGuiComponentEvent(GameObject obj)
    {
        GUIComponentEvent[] cEvents = obj.GetComponents<GUIComponentEvent>();
        foreach (GUIComponentEvent ce in cEvents)
        {
            if (ce == null)
                continue;
            if (ce.enabled)
            {
                    GameObject.Destroy(ce);
            }
            else
            {
                ce.enabled = true;
            }
        }
    }






    /// <summary>
    /// Returns the overlay origin's z in ObjParent's space minus 50, so an overlay at z 0 in that
    /// space gives -50. Returns 0 when no overlay exists.
    /// </summary>
    public float GuideObjLocalPos(Transform ObjParent)
    {
        if (m_cGUIObject == null)
            return 0.0f;

        Vector3 world = m_cGUIObject.transform.TransformPoint(Vector3.zero);
        return ObjParent.InverseTransformPoint(world).z - 50.0f;
    }






    /// <summary>
    /// A click shows the row's message for this object unless the message is "null".
    /// </summary>
    void OnPressShowObj(GUI_INPUT_INFO info , object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            string strMsg = (string)arg[0];
            if (!strMsg.Equals("null"))
            {
                m_cGUIMgr.GetMessage().ShowMessageYes(strMsg);
            }
        }      
    }

    /// <summary>
    /// Clicks are ignored while the text is still revealing. SaveEndGuide runs before the next
    /// guide is checked because it clears the manager's IsGuide flag, and CheckShowGuide_GID needs
    /// that flag false.
    /// </summary>
    void OnPressGuideObj(GUI_INPUT_INFO info , object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if (m_bIsTextAnimatining)
                return;
  
            GUIComponentEvent cEvent;

            // Null argument: the backdrop handler, or a control object that had no event component
            // of its own.
            if (arg[0] == null)
            {
                RemoveShowGameObject();
                Hiden();
                Singleton<GUIGuideManager>.GetInstance().SaveEndGuide(m_iCurGuideID, 1);

                if (m_cCurGuideTable.NextGuideID != -1)
                {
                    GuideTable t = Singleton<GuideTableManager>.GetInstance().GetGuideTable_GuideID(m_cCurGuideTable.NextGuideID);
                    GUIBase nextGuidGui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUI(t.GuideGUIID);
                    nextGuidGui.CheckGuide();
                }
                else
                {
                    Debug.Log("m_iCurGuideID -1");
                    m_iCurGuideID = -1;

                }


                return;
            }
            else
            {
                Debug.Log("OnPressGuideObj 1");
                DeleteEffectAnimation();
                cEvent = (GUIComponentEvent)arg[0];
                RemoveShowGameObject();
                RemoveControlGameObject();

                Hiden();
                Singleton<GUIGuideManager>.GetInstance().SaveEndGuide(m_iCurGuideID, 1);
                

                m_iCurGuideID = -1;
                // The click is forwarded only after the object is back under its original parent,
                // so the original handler acts on the restored object.
                cEvent.SendEvent(info);


                if (m_cCurGuideTable != null && m_cCurGuideTable.NextGuideID != -1)
                {
                    GuideTable t = Singleton<GuideTableManager>.GetInstance().GetGuideTable_GuideID(m_cCurGuideTable.NextGuideID);
                    GUIBase nextGuidGui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUI(t.GuideGUIID);
                    bool bResult = nextGuidGui.CheckGuide();
                    if (bResult)
                    {

                    }
                }
            }
        }
    }







    /// <summary>
    /// Creates an "Effect" sprite child at the row's offset and z -50, and plays a looping
    /// animation named like the sprite. The names "ZhiXiang", "Top", "Left" and "Right" also add a
    /// 20-unit ping-pong tween: down, up, +x and -x respectively. For example, "Left" at x 10 moves
    /// between 10 and 30.
    /// </summary>
    UISprite AddGuideEffect(GameObject obj)
    {

        string strEffect = m_cCurGuideTable.GuideEffect;

        GameObject effectObj = new GameObject("Effect");

        UISprite effectSprite = effectObj.AddComponent<UISprite>();
        effectSprite.atlas = m_cAtlasEffect;
        effectSprite.spriteName = m_cCurGuideTable.GuideEffect;
        effectObj.transform.parent = obj.transform;
  
        effectObj.transform.localScale = Vector3.one;
        effectObj.transform.localPosition = new Vector3(m_cCurGuideTable.GuideEffectPosX, m_cCurGuideTable.GuideEffectPosY, -50.0f);


        TDAnimation animation = new TDAnimation(m_cAtlasEffect, effectSprite);
        animation.Play(m_cCurGuideTable.GuideEffect, TDAnimationMode.Loop);

        if (m_cCurGuideTable.GuideEffect.Equals("ZhiXiang"))
        {
            TweenPosition tween = effectObj.AddComponent<TweenPosition>();
            tween.from = effectObj.transform.localPosition;
            tween.to = effectObj.transform.localPosition + new Vector3(0,-20,0);
            tween.style = UITweener.Style.PingPong;
            tween.Play(true);
        }
        else if (m_cCurGuideTable.GuideEffect.Equals("Left"))
        {
            TweenPosition tween = effectObj.AddComponent<TweenPosition>();
            tween.from = effectObj.transform.localPosition;
            tween.to = effectObj.transform.localPosition + new Vector3(20, 0, 0);
            tween.style = UITweener.Style.PingPong;
            tween.Play(true);
        }
        else if (m_cCurGuideTable.GuideEffect.Equals("Right"))
        {
            TweenPosition tween = effectObj.AddComponent<TweenPosition>();
            tween.from = effectObj.transform.localPosition;
            tween.to = effectObj.transform.localPosition + new Vector3(-20, 0, 0);
            tween.style = UITweener.Style.PingPong;
            tween.Play(true);
        }
        else if (m_cCurGuideTable.GuideEffect.Equals("Top"))
        {
            TweenPosition tween = effectObj.AddComponent<TweenPosition>();
            tween.from = effectObj.transform.localPosition;
            tween.to = effectObj.transform.localPosition + new Vector3(0, 20, 0);
            tween.style = UITweener.Style.PingPong;
            tween.Play(true);
        }

        m_lstGuideEffectAnimations.Add(animation);
        m_lstGuideEffectSprites.Add(effectSprite);
        return effectSprite;

    }


    /// <summary>
    /// Advances every effect animation once per Update.
    /// </summary>
    public void EffectAnimationsUpdate()
    {
        int ncount = m_lstGuideEffectAnimations.Count;
        if (ncount > 0)
        {
            for (int i = 0; i < ncount; ++i)
            {
                m_lstGuideEffectAnimations[i].Update();
            }
        }
    }

    /// <summary>
    /// Stops each animation and destroys its sprite object, then empties both lists.
    /// </summary>
    void DeleteEffectAnimation()
    {
        int number = m_lstGuideEffectAnimations.Count;
        for (int i = 0; i < number; ++i)
        {
            m_lstGuideEffectAnimations[i].Stop();
            GameObject.Destroy(m_lstGuideEffectSprites[i].gameObject);
        }

        m_lstGuideEffectAnimations.Clear();
        m_lstGuideEffectSprites.Clear();
    }
}

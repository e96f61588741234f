/// <summary>
/// Values run from GUI_BACKGROUND 0 to GUI_LOADING 11 in declaration order; inserting a layer
/// renumbers every later one.
/// </summary>
public enum GUILAYER
{
    GUI_BACKGROUND = 0, GUI_MENU, GUI_MENU1, GUI_PANEL, GUI_PANEL1, GUI_PANEL2,GUI_PANEL3, GUI_FULL, GUI_MESSAGE, GUI_MESSAGE1, GUI_GUIDE, GUI_LOADING,
}

public enum ITEM_TYPE
{
    NONE = 0,
    BOX,   //礼包
    POTION,//药品
    EQU,   //装备
    TASK,  //任务
}

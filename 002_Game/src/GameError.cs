/*
 * Shows error text in the GUI manager's message box, taking it from the error table by id or using
 * a given string as is.
 */
using Game.Base;

public class GameError
{
    public GameError()
    {
    }
    public static void ErrorMessage(int ErrorID)
    {
        ErrorMessageTable table = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(ErrorID);
        if(table == null)
        {
            // Unknown ids fall back to entry 0x15 (ERROR_DEFINE.UNKNOW_ERROR_MESSAGE) with the id
            // appended, e.g. id 999 shows that text followed by 999.
            ErrorMessageTable table2 = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(0x15);
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes(table2.MessageText + ErrorID.ToString());
        }
        else
        {
            // These two ids get a yes/no box whose yes calls the shop's gold purchase handler; no
            // is passed null.
            if ((ErrorID == 1107) || (ErrorID == 2602))
            {
                Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYesNo(table.MessageText, new GUIMessage.OnPressYesNo(Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIShopBuy().OnBuyGold), null);
            }
            else
            {
                Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes(table.MessageText);
            }
        }
    }

    public static void ErrorMessage(string msg)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes(msg);
    }
}

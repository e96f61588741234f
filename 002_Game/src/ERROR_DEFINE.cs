/// <summary>
/// Error ids used as keys into the error message table.
/// </summary>
public class ERROR_DEFINE
{
    public const int LOGIN_ACCOUNT_ERROR = 1;
    public const int LOGIN_ACCOUNT_ALREADY_EXIST = 2;
    public const int SERVER_STOP = 3;
    public const int LOGIN_ACCOUNT_DEL = 6;
    public const int LOGIN_NO_LOGIN = 7;
    /// <summary>
    /// Id of the generic message that GameError shows for an id missing from the table.
    /// </summary>
    public const int UNKNOW_ERROR_MESSAGE = 0x15;
    /// <summary>
    /// Client-side prompts, beside the 4100 to 4117 ones the other panels show by number.
    /// </summary>
    public const int SYSTEM_MAIL_TITLE_EMPTY = 4110;
    public const int BUILD_CONDITION_LEVEL_NOT_ENOUGH = 4111;
    public const int SKILL_NONE_ACTIVE_SKILL = 4112;
}

/// <summary>
/// Two length limits: 128 for account fields and 32 for text fields.
/// </summary>
public static class stCommonDef
{
    public const int MSG_ACCOUNT_LENGTH = 128;	//账号字段长度
    public const int MSG_TEXT_LENGTH = 32;	//文本字段长度
} 

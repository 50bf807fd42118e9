/// <summary>
/// Integer codes 0 to 9 for value kinds from byte through quaternion, plus UNIT_TYPE_MAX at 200,
/// well above the last code, so 10 to 199 have no name.
/// </summary>
public static class emUnitType
{
    public const int UNIT_TYPE_BYTE = 0;
    public const int UNIT_TYPE_WORD = 1;
    public const int UNIT_TYPE_DWORD = 2;
    public const int UNIT_TYPE_FLOAT = 3;
    public const int UNIT_TYPE_STRING = 4;
    public const int UNIT_TYPE_WIDESTR = 5;
    public const int UNIT_TYPE_LONG = 6;
    public const int UNIT_TYPE_DOUBLE = 7;
    public const int UNIT_TYPE_VECTOR = 8;
    public const int UNIT_TYPE_QUATERNION = 9;
    public const int UNIT_TYPE_MAX = 200;
} 

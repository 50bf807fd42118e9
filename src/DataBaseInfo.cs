using  UnityEngine;

/// <summary>
/// 用于本地缓存，存储数据库版本信息
/// </summary>
public class DataBaseInfo
{
    /// <summary>
    /// 路径
    /// </summary>
    public string    path ; 

    /// <summary>
    /// md5
    /// </summary>
    public string    md5 ; 

    /// <summary>
    /// 大小
    /// </summary>
    public int       size ;

    /// <summary>
    /// 是否是更新而来，1则替换StreamDB
    /// </summary>
    public int       romote  ; 

  
}

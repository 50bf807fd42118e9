/*
 * Caches one CDBInstance per path in a static dictionary, so every caller asking for the same path
 * shares one instance until it is closed. CloseDB and CloseAll call Close on cached instances and
 * drop them, so a later GetDBInstance for that path builds a fresh one.
 */
using System.Collections.Generic;
using  UnityEngine;
/// <summary>
/// 数据库管理类
/// </summary>
public static class CDataBaseManager  
{


    /// <summary>
    /// Default string keys compare ordinally and case-sensitively, so "a.db" and "A.db" get two
    /// separate instances.
    /// </summary>
    static Dictionary<string ,CDBInstance> m_DicDataBase = new Dictionary<string, CDBInstance>();


    /// <summary>
    /// 获得该路径数据库的实例
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static CDBInstance  GetDBInstance(string path)
    {
        // Null or empty paths return null and are never cached.
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        CDBInstance data; 

        if (m_DicDataBase.TryGetValue(path,out data))
        {
            return data;
        }

        data = new CDBInstance(path);
        m_DicDataBase.Add(path, data);
        return data;


    }
    /// <summary>
    /// 关闭所有所有数据库
    /// </summary>
    public static void CloseAll()
    {
        var enumerator =  m_DicDataBase.GetEnumerator() ; 
        while(enumerator.MoveNext())
        {
            enumerator.Current.Value.Close();             
        }
        // Cleared only after the loop, because changing a dictionary while enumerating it throws.
        m_DicDataBase.Clear(); 

    }
    /// <summary>
    /// 关闭指定的数据库
    /// </summary>
    /// <param name="path"></param>
    public static bool   CloseDB(string path)
    {
        CDBInstance data; 
        if (m_DicDataBase.TryGetValue(path , out data))
        {
            data.Close() ; 
            m_DicDataBase.Remove(path) ; 
            data= null ;
            return true ; 
        }
        return false ; 
    }

}

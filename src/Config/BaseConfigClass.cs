/*
 * Base for config tables loaded from JSON text assets under force/config/. Queries go through
 * Rows, which calls Config. The first call parses the table with LitJson, runs OnLoad and then
 * sets LocalConfiged, so later calls reuse the cached mRows.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public abstract class BaseConfigClass<T>
{
    public bool LocalConfiged;
    protected List<T> mRows;

    protected abstract string Table { get; }

    public static List<R> Load<R>(string table)
    {
        TextAsset text = (TextAsset)Resources.Load("force/config/" + table, typeof(TextAsset));
        return JsonMapper.ToObject<List<R>>(text.text);
    }

    public void Config()
    {
        if (LocalConfiged) {
            return;
        }
        mRows = LoadRows();
        OnLoad();
        // The flag is set last, so a load that throws is tried again on the next query.
        LocalConfiged = true;
    }

    protected virtual List<T> LoadRows()
    {
        return Load<T>(Table);
    }

    protected virtual void OnLoad()
    {
    }

    protected List<T> Rows()
    {
        Config();
        return mRows;
    }
}

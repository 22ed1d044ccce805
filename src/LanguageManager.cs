/*
 * Holds a static table that maps text ids to text. The table is loaded once from a Resources text
 * file of "key=value" lines through ResourceManager. Lookups fall back to the id itself when there
 * is no entry. GetText loads on demand while the table is empty, but SetText does not, so LoadTxt
 * or GetText must run first for labels to get table text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LanguageManager
{
    private static Dictionary<string, string> _dictLang = new Dictionary<string, string>();

    private static bool _needLoad = true;

    /// <summary>
    /// 加载lsnguage.txt文件 获取语言文本的id对应的文本
    /// </summary>
    public static void LoadTxt()
    {
        if (_needLoad)
        {
            TextAsset txt = Singleton<ResourceManager>.GetInstance().loadResource<TextAsset>(ResourceConst.CONFIG.LANG);
            char[] ch = new char[] { '\r', '\n' };//可能不同平台的换行有差异 多添加一个
            string[] vsLine = txt.text.Split(ch, System.StringSplitOptions.RemoveEmptyEntries);
            int len = vsLine.Length;
            string[] vs;
            for (int i = 0; i < len; i++)
            {
                // A split count of 2 keeps any later '=' in the value, so "a=b=c" gives key "a"
                // and value "b=c". Lines without '=' are skipped.
                vs = vsLine[i].Split("=".ToCharArray(), 2);
                if (vs.Length == 2)
                {
                    // A line whose raw key is already in the table is logged and skipped.
                    if (_dictLang.ContainsKey(vs[0]))
                    {
                        Debug.LogError("key error :" + vs[0]);
                        continue;
                    }

                    _dictLang.Add(vs[0].Trim(), vs[1].Trim());
                }
            }
            // The flag is cleared only after the whole file is read, so later calls skip loading.
            _needLoad = false;
        }
    }

    /// <summary>
    /// 设置文本
    /// </summary>
    /// <param name="label">文本控件</param>
    /// <param name="name">文本对应语言表达式</param>
    public static void SetText(ref Text label, string name)
    {
        if (_dictLang.ContainsKey(name))
        {
            label.text = _dictLang[name];
        }
        else
        {
            label.text = name;
        }
    }

    /// <summary>
    /// 获取文本
    /// </summary>
    /// <param name="name">语言id</param>
    /// <returns>返回当前value</returns>
    public static string GetText(string name)
    {
        if (_dictLang.Count <= 0)
            LoadTxt();
        if (_dictLang.ContainsKey(name))
        {
            return _dictLang[name];
        }
        return name;
    }
}

/*
 * Keeps a key=value text file at ResourceConst.EnvironmentPath.MyTxtByFileStream in step with a
 * static dictionary. GetText reads only the dictionary and returns null for a missing key.
 * ReWriteMyTxtByFileStreamTxt updates both the dictionary and the file, and rewrites the whole
 * file on every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 此代码是用文件实时读写txt文件中的键值对内容
/// </summary>
public class TextDateManager
{
    /// <summary>
    /// The cache is filled by loading the file once, before the first read or write, and then by
    /// writes.
    /// </summary>
    private static Dictionary<string, string> _dictLang = new Dictionary<string, string>();

    private static bool _needLoad = true;

    //修改文本内容
    public static void ReWriteMyTxtByFileStreamTxt(string key, string value)
    {
        String fileName = ResourceConst.EnvironmentPath.MyTxtByFileStream;

        string[] txtAry = null; //存储txt每行的字符串
        if (_needLoad)
            LoadTxt();

        // When there is no file, the new file holds just this one pair.
        if (!File.Exists(fileName))//如果txt文件不存在就创建这个文件
        {
            txtAry = new string[] { key + "=" + value };
            _dictLang.Add(key, value);
        }
        else
        {
            // The file itself is read again on each write, so lines that the dictionary skipped
            // are written back unchanged.
            string str = File.ReadAllText(fileName, Encoding.UTF8);
            char[] ch = new char[] { '\r', '\n' };//可能不同平台的换行有差异 多添加一个
            string[] vsLine = str.Split(ch, StringSplitOptions.RemoveEmptyEntries); //取出所有的txt
            int len = vsLine.Length;
            bool isHasKey = false;
            for (int i = 0; i < len; i++)
            {
                string[] vs = vsLine[i].Split("=".ToCharArray(), 2);
                // Keys are compared trimmed here, so "a =1" matches key "a".
                if (vs.Length == 2 && vs[0].Trim() == key)
                {
                    // Only the first matching line changes, and it is written without spaces: " a
                    // = 1" with key "a" and value "2" becomes "a=2".
                    vsLine[i] = vs[0].Trim() + "=" + value;//把这一整行的txt直接修改
                    _dictLang[key] = value;//若字典中有，则替换掉
                    isHasKey = true;
                    txtAry = vsLine;
                    break;
                }

            }/*遍历完发现没有修改动作，添加该组键值对放入vsLine中，再截取txtAry*/
            if (!isHasKey)
            {
                // For example, 3 existing lines give a 4-line array with the new pair last.
                string[] newVsLine = new string[vsLine.Length + 1];

                for (int h = 0; h < vsLine.Length; h++)
                {
                    newVsLine[h] = vsLine[h];
                }
                newVsLine[vsLine.Length] = key + "=" + value;
                // The cache entry is set or replaced.
                _dictLang[key] = value;
                txtAry = newVsLine;
            }
        }
        // WriteAllLines overwrites the file, and blank lines are gone because the split removed
        // empty entries.
        File.WriteAllLines(fileName, txtAry);
    }
    /// <summary>
    /// 每次加载文件中的value
    /// </summary>
    /// <param name="name">键</param>
    /// <returns>值</returns>
    public static string GetText(string name)
    {
        if (_needLoad)
        {
            LoadTxt();
        }
        if (_dictLang.ContainsKey(name))
        {
            return _dictLang[name];
        }
        return null;
    }
    private static void LoadTxt()
    {
        // A missing file still clears _needLoad, so the dictionary then holds only what later
        // writes add.
        if (!File.Exists(ResourceConst.EnvironmentPath.MyTxtByFileStream))
        {
            _needLoad = false;
            return;//文件不存在，直接返回
        }

        if (_needLoad)
        {
            string allValue = File.ReadAllText(ResourceConst.EnvironmentPath.MyTxtByFileStream, Encoding.UTF8);
            char[] ch = new char[] { '\r', '\n' };//可能不同平台的换行有差异 多添加一个
            string[] vsLine = allValue.Split(ch, StringSplitOptions.RemoveEmptyEntries);//取出所有的txt
            int len = vsLine.Length;
            for (int i = 0; i < len; i++)
            {
                string[] vs = vsLine[i].Split("=".ToCharArray(), 2);
                if (vs.Length == 2)
                {
                    // The key is trimmed before the duplicate check, so the first line for a key
                    // wins and later ones are logged.
                    if (_dictLang.ContainsKey(vs[0].Trim()))
                    {
                        Debug.LogError("key error :" + vs[0]);
                        continue;
                    }

                    _dictLang.Add(vs[0].Trim(), vs[1].Trim());
                }
            }
            _needLoad = false;
        }
    }
}

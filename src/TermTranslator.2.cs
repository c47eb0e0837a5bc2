using System;
using UnityEngine;

public partial class TermTranslator : MonoBehaviour
{
    #region 委托
    /// <summary>
    /// Both delegates are static, so every TermTranslator shares the lookup installed from Lua.
    /// </summary>
    public static Func<string, string> GetTerm;
    /// <summary>
    /// Takes the key and the first argument's value, and only element 0 of the returned array is
    /// used.
    /// </summary>
    public static Func<string,string,string[]> GetTermIndex; //根据key值匹配数组长度
    #endregion

    #region 成员变量
    public string Key;
    public TermArgument[] Arguments;
    #endregion

    #region 方法
    /// <summary>
    /// 手动设置key值
    /// </summary>
    public void SetTerm(string key)
    {
        Key = key;
    }
    /// <summary>
    /// 设置参数
    /// </summary>
    public void SetArguments(params TermArgument[] args)
    {
        Arguments = args;
    }
    /// <summary>
    /// 刷新显示内容
    /// </summary>
    public void UpdateTerm()
    {
        string key = "";
        // The index lookup runs only when the index delegate is set and at least one argument
        // exists; otherwise Key is used unchanged.
        if (GetTermIndex != null && Arguments != null && Arguments.Length > 0)
        {
            key = GetTermIndex(Key, Arguments[0].value)[0];//替换{index}
        }
        else
        {
            key = Key;//无index，正常换行
        }
        // With no GetTerm installed, UpdateTerm leaves the displayed text as it was.
        if (GetTerm != null)
        {
            Term.text = ReplaceArguments(GetTerm(key), Arguments);
        }
    }

    /// <summary>
    /// Unlike UpdateTerm, this calls GetTerm without a null check and throws if no lookup is
    /// installed.
    /// </summary>
    public string ConvertTerm(string key, TermArgument[] args)
    {
        return ReplaceArguments(GetTerm(key), args);
    }

    /// <summary>
    /// Each "{name}" is replaced with the argument's value in array order, e.g. "Hi {n}" with
    /// n="Ann" gives "Hi Ann". A null or empty term is returned unchanged.
    /// </summary>
    private static string ReplaceArguments(string term, params TermArgument[] args)
    {
        if (!string.IsNullOrEmpty(term))
        {
            for (int i = 0; i < args.Length; i++)
            {
                TermArgument args_item = args[i];
                term = term.Replace("{" + args_item.name + "}", args_item.value);
            }
        }
        return term;
    }
    #endregion
}

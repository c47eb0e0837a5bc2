using UnityEngine;

public class UTNotiManager
{
    #region 外部变量
    /// <summary>
    /// Fixed at "firebase"; Lua sees it as a read-only field.
    /// </summary>
    public static readonly string providerName = "firebase";
    /// <summary>
    /// Only this class can set it, and nothing shown does, so it stays null.
    /// </summary>
    public static string registrationId { get; private set; }
    #endregion

    #region 外部方法
    /// <summary>
    /// 初始化
    /// </summary>
    public static void Initialize()
    {
    }
    #endregion
}

using System;
using System.Text;

/// <summary>
/// Thin static wrappers over Encoding.UTF8 so Lua can reach them through one registered type.
/// </summary>
public class UTF8
{

    /// <summary>
    /// 字符串转换为字节数组
    /// </summary>
    public static Byte[] GetBytes(string s)
    {
        return Encoding.UTF8.GetBytes(s);
    }

    /// <summary>
    /// 指定字符串需要的字节数
    /// </summary>
    public static int GetByteCount(string s)
    {
        // Counts encoded bytes, not characters: "é" counts as 2.
        return Encoding.UTF8.GetByteCount(s);
    }

    /// <summary>
    /// 字节数组转换为字符串
    /// </summary>
    public static string GetString(Byte[] b)
    {
        return Encoding.UTF8.GetString(b);
    }

    /// <summary>
    /// 带字节下标和长度的方法
    /// </summary>
    public static string GetString(Byte[] b, int index, int count)
    {
        // Decodes count bytes starting at index; an out-of-range index or count throws.
        return Encoding.UTF8.GetString(b, index, count);
    }

}

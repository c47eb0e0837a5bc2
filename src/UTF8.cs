/*
 * Static wrappers, exported to Lua through SLua, that expose UTF-8 encoding and decoding of whole
 * strings and of byte ranges.
 */
using System.Text;

public class UTF8
{
    public UTF8()
    {
    }

    [SLua.StaticExport]
    public static byte[] GetBytes (string str)
    {
        return Encoding.UTF8.GetBytes (str);
    }

    [SLua.StaticExport]
    public static int GetByteCount (string str)
    {
        return Encoding.UTF8.GetByteCount (str);
    }

    [SLua.StaticExport]
    public static string GetString (byte[] bytes)
    {
        return Encoding.UTF8.GetString (bytes);
    }

    [SLua.StaticExport]
    public static string GetString (byte[] bytes, int index, int count)
    {
        return Encoding.UTF8.GetString (bytes, index, count);
    }

}

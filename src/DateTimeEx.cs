/*
 * Extension method that formats a DateTime by passing the given format string to ToString.
 */
using SLua;
using UnityEngine;

public static class DateTimeEx
{
    public static string StringFormat(this System.DateTime dt, string format)
    {
        return dt.ToString(format);
    }
}

/*
 * Holds fixed app settings (resource namespace, locale, platform names and asset URL roots), which
 * AppLoader reads to build download paths. Get returns the same shared dictionary each time, so a
 * change made by any caller is seen by all.
 */
using System.Collections.Generic;
using SLua;
using UnityEngine;

public class AppConfig
{
    private static Dictionary<string, string> configs = new Dictionary<string, string>
    {
        { "namespace", "LGUC" },
        { "locale", "global" },
        { "platform", "AndroidLINEGame" },
        { "platformShortName", "AndroidlineGame" },
        { "assetUrlGlobal", "https://assets-global.example/" },
        { "assetUrlCn", "https://assets-cn.example/" }
    };

    public static Dictionary<string, string> Get()
    {
        return configs;
    }
}

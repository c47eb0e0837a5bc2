/*
 * Routes Unity logging through a Lua-facing report buffer. Constructing an instance installs it as
 * the logger's handler and keeps the previous handler to forward to. Every message is appended to
 * a static buffer, and errors and exceptions send the whole buffer through the delegate set via
 * SetSendReport.
 */
using System;
using UnityEngine;
using SLua;

using UnityEngine.Networking;
using System.Text;

[CustomLuaClass]
public class LuaLogHandler : ILogHandler
{
    /// <summary>
    /// The field initializer runs before the constructor body, so this captures the previous
    /// handler rather than this instance, and forwarding cannot loop back here.
    /// </summary>
    ILogHandler m_DefaultLogHandler = UnityEngine.Debug.logger.logHandler;

    public LuaLogHandler()
    {
        Debug.logger.logHandler = this;
    }

    private static Action<string> sendReport = null;
    private static StringBuilder sb = new StringBuilder();
    public static Action<string> SetSendReport
    {
        set
        {
            sendReport = value;
        }
    }

    public static void LogReport(string msg)
    {
        sb.AppendLine(msg);
        // When the buffer passes 1,048,576 characters, its oldest 524,288 are dropped, which keeps
        // roughly the newest half.
        if (sb.Length > 1024 * 1024)
        {
            sb.Remove(0, 1024 * 512);
        }
    }

    public static void SendReport()
    {
        if (sendReport != null)
            sendReport(sb.ToString());
    }


    public void LogFormat(LogType logType, UnityEngine.Object context, string format, params object[] args)
    {
        LogReport(string.Format(format, args));
        if (logType == LogType.Error || logType == LogType.Exception)
        {
            // The buffer is not cleared after sending, so each report also repeats earlier logs.
            SendReport();
        }
        m_DefaultLogHandler.LogFormat(logType, context, format, args);
    }

    public void LogException(Exception exception, UnityEngine.Object context)
    {
        LogReport(exception.Message);
        LogReport(exception.StackTrace);
        SendReport();
        m_DefaultLogHandler.LogException(exception, context);
    }
}

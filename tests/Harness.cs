using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SLua;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a fresh engine: no objects, the default log handler, the clock at zero.</summary>
public abstract class JobTest
{
    protected JobTest() { Engine.Reset(); }

    /// <summary>Runs a Lua chunk as AppLoader runs Common/App: through LuaState.loaderDelegate and a
    /// LuaSvr that registers BindCustom's list. Returns what the chunk returns.</summary>
    protected static object Lua(string script)
    {
        _ = typeof(BindCustom).Assembly;
        var svr = new LuaSvr();
        LuaState.loaderDelegate = name => name == "Test" ? Encoding.UTF8.GetBytes(script) : null;
        object result = null;
        svr.init(null, () => result = svr.start("Test"));
        return result;
    }

    protected static LuaTable LuaTable(string script) => (LuaTable)Lua(script);

    /// <summary>Runs engine frames until the condition holds or five seconds pass.</summary>
    protected static void FramesUntil(Func<bool> done)
    {
        for (var end = DateTime.Now.AddSeconds(5); !done() && DateTime.Now < end; Thread.Sleep(5))
            Engine.Frame();
    }
}

/// <summary>A server on 127.0.0.1 that answers each request with the handler's status and body.</summary>
public sealed class LocalServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    public readonly string Prefix;
    public readonly List<string> Requests = new List<string>();
    /// <summary>Headers sent with every response.</summary>
    public readonly WebHeaderCollection Headers = new WebHeaderCollection();

    public LocalServer(Func<HttpListenerRequest, (int status, byte[] body)> handler)
    {
        Prefix = UnusedPrefix();
        listener.Prefixes.Add(Prefix);
        listener.Start();
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    var ctx = listener.GetContext();
                    lock (Requests) Requests.Add(ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath);
                    var (status, body) = handler(ctx.Request);
                    ctx.Response.StatusCode = status;
                    ctx.Response.Headers.Add(Headers);
                    ctx.Response.ContentLength64 = body.Length;
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            }
            catch (Exception) { }
        }) { IsBackground = true }.Start();
    }

    public void Dispose() => listener.Close();

    /// <summary>An address on 127.0.0.1 whose port nothing listens on.</summary>
    public static string UnusedPrefix()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        return prefix;
    }

    /// <summary>A script package in the format ScriptManager reads: zlib-deflated records of
    /// [int32 name length][UTF-16 name][int32 script length][script].</summary>
    public static byte[] Package(params (string name, string script)[] scripts)
    {
        var ms = new MemoryStream();
        foreach (var (name, script) in scripts)
        {
            var n = Encoding.Unicode.GetBytes(name);
            var s = Encoding.UTF8.GetBytes(script);
            ms.Write(BitConverter.GetBytes(n.Length), 0, 4);
            ms.Write(n, 0, n.Length);
            ms.Write(BitConverter.GetBytes(s.Length), 0, 4);
            ms.Write(s, 0, s.Length);
        }
        return Ionic.Zlib.ZlibStream.CompressBuffer(ms.ToArray());
    }
}

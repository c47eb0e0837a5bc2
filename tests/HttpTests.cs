/*
 * Exercises Http, HttpHandler and ByteBufferStream against a LocalServer on loopback. Lua chunks
 * wait with the Wait loop, which spins on os.time() without running engine frames, while C#-side
 * tests wait with FramesUntil, which runs Engine.Frame between checks. Handlers run on the
 * listener's background thread, so anything they record is locked.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SLua;
using Xunit;

public class HttpTests : JobTest
{
    // Waits in Lua until the request is done or failed (Request() is async).
    const string Wait = "local function wait(h) local t = os.time() + 5 while not (h.isDone or h.error) and os.time() < t do end end\n";

    /// <summary>Job 6: GET with headers and cookies (bytes before text), the server's cookies read and sent back
    /// with the POST, read through stream, Dispose.</summary>
    [Fact]
    public void Job6_HttpGetAndPostFromLua()
    {
        // One entry per request, "method token cookie contentType body"; a missing header leaves
        // an empty slot between spaces.
        var seen = new List<string>();
        using var server = new LocalServer(req =>
        {
            var body = new StreamReader(req.InputStream).ReadToEnd();
            lock (seen) seen.Add($"{req.HttpMethod} {req.Headers["X-Token"]} {req.Headers["Cookie"]} {req.ContentType} {body}");
            // "héllo" is 6 UTF-8 bytes because é takes two, which n = 6 checks; b0 is byte 0, 'h'
            // = 104.
            return (200, Encoding.UTF8.GetBytes(req.HttpMethod == "GET" ? "héllo" : "posted:" + body));
        });
        // GetHeader returns both headers as a list indexed from 0: item 0 is "s=9; Path=/", item
        // #-1 = 1 is "t=8", which the POST sends back, so r.cookies becomes "s=9; Path=/,2".
        server.Headers.Add("Set-Cookie", "s=9; Path=/");
        server.Headers.Add("Set-Cookie", "t=8");
        var r = LuaTable(Wait + @"
            local g = Http('URLget', {['X-Token'] = 't1'})
            g:SetCookies('a=1') g:SetCookies('b=2')
            g:Request() wait(g)
            local b = g.bytes
            local r = {done = g.isDone, err = g.error, n = #b, b0 = b[0], text = g.text, len = g.ContentLength, cookies = g:GetHeader('Set-Cookie')}
            g:Dispose()
            r.disposed = g.isDone
            local p = Http('URLpost', 'payload', System.Collections.Generic.Dictionary_2_string_string())
            p:SetCookies(r.cookies[#r.cookies - 1])
            r.cookies = r.cookies[0] .. ',' .. #r.cookies
            p:Request() wait(p)
            local buf = UTF8.GetBytes(string.rep(' ', 64))
            r.post = UTF8.GetString(buf, 0, p.stream:Read(buf, 0, 64))
            return r".Replace("URL", server.Prefix));

        Assert.Equal(true, r["done"]);
        Assert.Null(r["err"]);
        Assert.Equal(6L, r["n"]);
        Assert.Equal((long)'h', r["b0"]);
        Assert.Equal("héllo", r["text"]);
        Assert.IsType<long>(r["len"]);
        Assert.Equal("s=9; Path=/,2", r["cookies"]);
        Assert.Equal(false, r["disposed"]);
        Assert.Equal("posted:payload", r["post"]);
        // StartsWith leaves the GET's content type and body unchecked; the two request cookies
        // arrive joined as "a=1; b=2".
        Assert.StartsWith("GET t1 a=1; b=2", seen[0]);
        // No X-Token was set, hence two spaces; the empty dictionary adds no headers.
        Assert.Equal("POST  t=8; application/json; charset=utf-8 payload", seen[1]);
    }

    /// <summary>Regression (Http.bytes): bytes read first gives the whole body, not null, and sets no error.</summary>
    [Fact]
    public void HttpBytesWithoutTextFirst()
    {
        var body = Enumerable.Range(0, 100000).Select(i => (byte)i).ToArray();
        using var server = new LocalServer(_ => (200, body));
        var h = new Http(server.Prefix);
        h.Request();
        FramesUntil(() => h.isDone || h.error != null);
        Assert.Equal(body, h.bytes);
        Assert.Null(h.error);
        // Same, not just Equal: a second read returns the same array instance.
        Assert.Same(h.bytes, h.bytes);
    }

    /// <summary>Http error path: a refused connection or a 404 sets error and isDone stays false.</summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void HttpFailureSetsError(bool notFound)
    {
        using var server = new LocalServer(_ => (404, Encoding.UTF8.GetBytes("no")));
        // notFound uses the live server, which answers 404; otherwise a port UnusedPrefix just
        // freed, so the connection is refused.
        string url = notFound ? server.Prefix : LocalServer.UnusedPrefix();
        var r = LuaTable(Wait + $"local h = Http('{url}x') h:Request() wait(h) return {{done = h.isDone, err = h.error}}");
        Assert.Equal(false, r["done"]);
        Assert.NotNull(r["err"]);
        if (notFound) Assert.Contains("404", (string)r["err"]);
    }

    /// <summary>Job 7: HttpHandler as a UnityWebRequest's downloadHandler; Lua polls between frames and reads the ByteBufferStream.</summary>
    [Fact]
    public void Job7_StreamedDownloadReadFromLua()
    {
        // 150000 ASCII letters, one byte each, more than the 100000-byte Lua buffer, so draining
        // takes at least two reads.
        var body = new string(Enumerable.Range(0, 150000).Select(i => (char)('a' + i % 26)).ToArray());
        using var server = new LocalServer(_ => (200, Encoding.ASCII.GetBytes(body)));
        // The closure returns nil until the request finishes, then reads h.stream until Read gives
        // 0; doubled braces are literal braces in the C# interpolated string.
        var poll = (LuaFunction)Lua($@"
            local h = HttpHandler()
            local req = UnityEngine.Networking.UnityWebRequest('{server.Prefix}big')
            req.downloadHandler = h
            req:SendWebRequest()
            return function()
                if not req.isDone then return nil end
                local parts, buf = {{}}, UTF8.GetBytes(string.rep(' ', 100000)), 0
                while true do
                    local n = h.stream:Read(buf, 0, #buf)
                    if n == 0 then break end
                    parts[#parts + 1] = UTF8.GetString(buf, 0, n)
                end
                req:Dispose()
                return {{err = req.error, text = table.concat(parts)}}
            end");
        LuaTable r = null;
        // If five seconds pass first, r stays null and Assert.NotNull fails.
        FramesUntil(() => (r = (LuaTable)poll.call()) != null);
        Assert.NotNull(r);
        Assert.Null(r["err"]);
        Assert.Equal(body, r["text"]);
    }

    /// <summary>ByteBufferStream: a read never crosses a written segment, a smaller read continues in it,
    /// writes over 4 MB are split into 4 MB segments, and an empty stream reads 0.</summary>
    [Fact]
    public void ByteBufferStreamSegmentReads()
    {
        var s = new ByteBufferStream();
        var buf = new byte[10];
        Assert.Equal(0, s.Read(buf, 0, 10));
        s.Write(Encoding.ASCII.GetBytes("xabcdefx"), 1, 6);
        s.Write(Encoding.ASCII.GetBytes("gh"), 0, 2);
        // Segments are "abcdef" (bytes 1..6 of "xabcdefx") and "gh". Read 4 gives "abcd"; asking
        // for 6 gives only "ef" because a read stops at its segment end.
        Assert.Equal(4, s.Read(buf, 0, 4));
        Assert.Equal(2, s.Read(buf, 4, 10 - 4));
        Assert.Equal("abcdef", Encoding.ASCII.GetString(buf, 0, 6));
        // Writing at offset 1 keeps 'a' at 0, so buf starts "agh".
        Assert.Equal(2, s.Read(buf, 1, 9));
        Assert.Equal("agh", Encoding.ASCII.GetString(buf, 0, 3));
        Assert.Equal(0, s.Read(buf, 0, 10));

        // 4 MiB + 3 bytes splits into a 4194304-byte segment and a 3-byte one, so the second read
        // returns 3 and the last byte, 7, lands at into[2].
        var big = new byte[4 * 1024 * 1024 + 3];
        big[^1] = 7;
        s.Write(big, 0, big.Length);
        var into = new byte[big.Length];
        Assert.Equal(4 * 1024 * 1024, s.Read(into, 0, into.Length));
        Assert.Equal(3, s.Read(into, 0, into.Length));
        Assert.Equal(7, into[2]);
        Assert.Equal(0, s.Read(into, 0, into.Length));
    }
}

/*
 * Wraps one HttpWebRequest so Lua can poll it. A constructor prepares a JSON GET, or a POST when
 * body bytes are given, with a 10-second timeout. Request starts the asynchronous send.
 * Thread-pool callbacks then write the body if there is one and store either the response or an
 * error message. Callers poll isDone and error, then read text, bytes or stream. The static
 * constructor installs a process-wide certificate check, and Dispose releases the response.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Threading;
using System.Collections.Generic;
using SLua;
using UnityEngine;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

[CustomLuaClass]
public class Http : IDisposable
{
    HttpWebRequest m_req;
    string m_error;
    /// <summary>
    /// Stays null until EndRequest succeeds, and so drives isDone and every reader below.
    /// </summary>
    HttpWebResponse m_res;
    byte[] m_buff;
    string m_text;
    byte[] m_post;
    /// <summary>
    /// These are joined into a single Cookie header when Request runs.
    /// </summary>
    List<string> m_cookie = new List<string>();

    public Http(string url)
    {
        m_req = WebRequest.Create(url) as HttpWebRequest;
        // Without a 100-Continue handshake, the POST body goes out at once instead of waiting for
        // the server's interim reply.
        m_req.ServicePoint.Expect100Continue = false;
        m_req.ContentType = "application/json";
        m_req.Accept = "application/json";
        m_req.Method = "GET";
        m_req.Timeout = 10000;
    }

    public Http(string url, Dictionary<string, string> headers)
    {
        m_req = WebRequest.Create(url) as HttpWebRequest;
        m_req.ServicePoint.Expect100Continue = false;
        m_req.ContentType = "application/json";
        m_req.Accept = "application/json";
        m_req.Method = "GET";
        m_req.Timeout = 10000;
        // headers must not be null; each pair becomes a raw request header.
        foreach (var pair in headers)
        {
            m_req.Headers.Add(pair.Key, pair.Value);
        }
    }

    public Http(string url, byte[] postData, Dictionary<string, string> headers)
    {
        m_req = WebRequest.Create(url) as HttpWebRequest;
        m_req.ServicePoint.Expect100Continue = false;
        m_req.ContentType = "application/json; charset=utf-8";
        m_req.Accept = "application/json";
        m_req.Method = "POST";
        m_req.Timeout = 10000;
        foreach (var pair in headers)
        {
            m_req.Headers.Add(pair.Key, pair.Value);
        }
        // A non-null body is what makes Request take the POST path.
        m_post = postData;
    }

    static Http()
    {
        // The static constructor runs once, before the first Http is used, and sets a callback on
        // ServicePointManager that applies to every request in the process. When the config's
        // namespace entry is "dev", every certificate is accepted. Otherwise any policy error
        // rejects the connection.
        ServicePointManager.ServerCertificateValidationCallback = (obj, certificate, chain, errors) =>
        {
            if (AppConfig.Get()["namespace"] == "dev")
            {
                //ignore ssl error in dev mode
                return true;
            }
            if (errors != SslPolicyErrors.None)
            {
                Debug.Log("ssl certificate error : " + errors);
                return false;
            }
            return true;
        };
    }

    public void SetCookies(string cookie)
    {
        m_cookie.Add(cookie);
    }

    public void Request()
    {
        StringBuilder sb = new StringBuilder();
        // For example, cookies "a=1" and "b=2" become "a=1; b=2; ".
        foreach (string s in m_cookie)
        {
            sb.Append(s);
            sb.Append("; ");
        }
        if (m_cookie.Count > 0)
        {
            m_req.Headers.Add("Cookie", sb.ToString());
        }

        try
        {
            if (m_post != null)
            {
                // The length must be set before the request stream is opened.
                m_req.ContentLength = m_post.Length;
                // For a POST, the body is written in EndRequestStream, which then asks for the
                // response. A GET asks for the response directly.
                AbortOnTimeout(m_req.BeginGetRequestStream(new AsyncCallback(EndRequestStream), null));
            }
            else
            {
                AbortOnTimeout(m_req.BeginGetResponse(new AsyncCallback(EndRequest), null));
            }
        }
        catch (Exception e)
        {
            // A failure to start leaves m_res null, so isDone stays false; callers must watch
            // error as well.
            m_error = e.Message;
            Debug.Log(e.Message);
        }
    }

    public void EndRequestStream(IAsyncResult ar)
    {
        try
        {
            using (Stream postStream = m_req.EndGetRequestStream(ar))
            {
                postStream.Write(m_post, 0, m_post.Length);
                postStream.Flush();
                postStream.Close();
            }
            // The response wait gets its own timeout registration, separate from the one on the
            // stream step.
            AbortOnTimeout(m_req.BeginGetResponse(new AsyncCallback(EndRequest), null));
        }
        catch (Exception e)
        {
            m_error = e.Message;
            Debug.Log(e.Message);
        }
    }

    // Timeout covers only synchronous calls, so an asynchronous one is aborted when it runs out;
    // its End call then sets the error.
    void AbortOnTimeout(IAsyncResult ar)
    {
        // The request is copied to a local so that a late timeout still aborts this request even
        // after Dispose clears m_req.
        HttpWebRequest req = m_req;
        ThreadPool.RegisterWaitForSingleObject(ar.AsyncWaitHandle, (state, timedOut) =>
        {
            if (timedOut)
                req.Abort();
        }, null, req.Timeout, true);
    }

    public void EndRequest(IAsyncResult ar)
    {
        try
        {
            // An HTTP error status raises a WebException here, so it is stored in m_error and
            // m_res stays null.
            m_res = m_req.EndGetResponse(ar) as HttpWebResponse;
        }
        catch (Exception e)
        {
            m_error = e.Message;
            Debug.Log(e.Message);
        }
    }

    public bool isDone
    {
        get
        {
            // Only a successful response counts as done; a failed request never becomes done.
            return m_res != null;
        }
    }

    public string error
    {
        get
        {
            return m_error;
        }
    }
    public List<string> GetHeader(string header)
    {
        if (m_res != null)
        {
            // GetValues returns null for an absent header, which becomes an empty list.
            string[] values = m_res.Headers.GetValues(header);
            if (values != null)
                return new List<string>(values);
        }
        return new List<string>();
    }


    public string text
    {
        get
        {
            // The first read drains the response stream and caches the decoded text. Later reads
            // return the cache.
            if (m_text != null)
                return m_text;

            // If bytes were read first, their buffer is decoded again on each call instead of
            // being cached as text.
            if (m_buff != null)
                return Encoding.UTF8.GetString(m_buff);
            if (m_res != null)
            {
                try
                {
                    Stream responseStream = m_res.GetResponseStream();
                    MemoryStream stream = new MemoryStream();
                    byte[] buffer = new byte[1024 * 4];
                    int count = responseStream.Read(buffer, 0, buffer.Length);
                    while (count > 0)
                    {
                        stream.Write(buffer, 0, count);
                        count = responseStream.Read(buffer, 0, buffer.Length);
                    }
                    stream.Flush();
                    m_buff = stream.ToArray(); ;
                    stream.Close();
                    stream.Dispose();

                    responseStream.Read(m_buff, 0, m_buff.Length);
                    responseStream.Close();
                    responseStream.Dispose();
                    m_text = Encoding.UTF8.GetString(m_buff);
                    return m_text;
                }
                catch (Exception e)
                {
                    m_error = e.Message;
                    Debug.Log(e.Message);
                }
                // Both fallbacks come back as ordinary text: "Net Error 01" when reading failed
                // and "Net Error 02" when no response exists yet.
                return "Net Error 01";
        }
        return "Net Error 02";
    }
}

public byte[] bytes
{
    get
    {
        // bytes and text share m_buff, so whichever is read first fills it for the other.
        if (m_buff != null)
            return m_buff;
        if (m_res != null)
        {
            try
            {
                Stream responseStream = m_res.GetResponseStream();
                Debug.Log(m_res.ContentLength);
                MemoryStream stream = new MemoryStream();
                responseStream.CopyTo(stream);
                m_buff = stream.ToArray();
                responseStream.Close();
                responseStream.Dispose();
                return m_buff;
            }
            catch (Exception e)
            {
                m_error = e.Message;
                Debug.Log(e.Message);
            }
            // Returns null both when reading failed and when there is no response yet.
            return null;
        }
        return null;
    }
}

public long ContentLength
{
    get
    {
            if (m_res != null)
                return m_res.ContentLength;
            return 0;
        }
    }

    public Stream stream
    {
        get
        {
            if (m_res != null)
            {
                // Whatever is read straight from this stream is not stored in m_buff.
                return m_res.GetResponseStream();
            }
            return null;
        }
    }

    public void Dispose()
    {
        if (m_res != null)
        {
            // Closing the response releases its connection; the cached text and bytes are dropped
            // as well.
            m_res.Close();
            m_res = null;
        }
        m_req = null;
        m_text = null;
        m_buff = null;
    }
}

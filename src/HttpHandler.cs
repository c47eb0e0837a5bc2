/*
 * A UnityWebRequest download handler that appends each received chunk to a ByteBufferStream and
 * remembers the content length the server announced, exposing both to Lua.
 */
using SLua;
using UnityEngine;
using UnityEngine.Networking;

[CustomLuaClass]
public class HttpHandler : DownloadHandlerScript
{
    int m_contentLength;
    ByteBufferStream m_responseStream = new ByteBufferStream();

    protected override void ReceiveContentLength(int contentLength)
    {
        // Stays 0 if the server never announces a length.
        m_contentLength = contentLength;
    }

    protected override void CompleteContent()
    {
        base.CompleteContent();
    }

    protected override bool ReceiveData(byte[] data, int dataLength)
    {
        m_responseStream.Write(data, 0, dataLength);
        // Returning true tells UnityWebRequest to keep delivering data.
        return true;
    }

    public ByteBufferStream stream
    {
        get
        {
            return m_responseStream;
        }
    }

    public int contentLength
    {
        get
        {
            return m_contentLength;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;

using HTTP;

/// <summary>
/// Download handler that keeps only the most recent chunk it was given, wrapped as a stream, and
/// the largest content length reported so far.
/// </summary>
public class HttpHandler : DownloadHandlerScript
{
	public Stream stream { get; private set; }
	public long contentLength { get; private set; }

	/// <summary>
	/// The 65536-byte array is the preallocated buffer Unity fills before each ReceiveData call.
	/// </summary>
	public HttpHandler():base(new byte[65536]) {}

	// http://answers.unity3d.com/questions/1270240/how-to-use-gettext-with-downloadhandlerscript.html
	protected override bool ReceiveData(byte[] data, int dataLength)
	{
		// Locked because Unity calls ReceiveData off the reader's thread; each call replaces the
		// previous stream, so earlier chunks are no longer held here.
		lock (this)
			stream = new Http.NonBlockingMemoryStream(data, 0, dataLength);
		// Returning true tells Unity to keep receiving; returning false would abort the download.
		return true;
	}

	//P.S There is a little variant in upper Unity versions
	// http://answers.unity3d.com/questions/1254869/change-from-receivecontentlength-to-receivecontentlengthheader-5-6.html
	protected override void ReceiveContentLength(int c)
	{
		// Max keeps the largest value seen, so a later smaller report never lowers it.
		contentLength = Math.Max(contentLength, c);
	}
}

public partial class Http : CustomYieldInstruction, IDisposable
{
	string url;
	HttpWebRequest req;
	WebHeaderCollection res;
	/// <summary>
	/// Static, so every Http instance shares one cookie list and later requests pick up cookies set
	/// by earlier ones.
	/// </summary>
	static List<string> cookies = new List<string>();

	public bool isDone { get; private set; }
	public string error { get; private set; }
	public string text { get; private set; }
	public byte[] bytes { get; private set; }
	public long ContentLength { get; private set; }
	public Stream stream { get; private set; }
	/// <summary>
	/// Lets a coroutine yield on this object until OnResponse or EndRequest sets isDone.
	/// </summary>
	public override bool keepWaiting
	{
		get
		{
			return !isDone;
		}
	}

	/// <summary>
	/// The cookie is added, then RestoreCookies may replace the whole list when a Set-Cookie value
	/// is present.
	/// </summary>
	public void SetCookies(string cookiesStr)
	{
		cookies.Add(cookiesStr);
		RestoreCookies();
	}

	#region constructor
	/// <summary>
	/// GET with no extra headers; the request starts right away and the result arrives on a
	/// background thread through OnResponse.
	/// </summary>
	public Http(string url)
	{
		this.url = url;
		Init();

		// without headers
		req.Method = "GET";
		var ar = req.BeginGetResponse(OnResponse, null);
	}

	public Http(string url, Dictionary<string, string> headers)
	{
		this.url = url;
		Init(headers);

		req.Method = "GET";
		var ar = req.BeginGetResponse(OnResponse, null);
	}

	/// <summary>
	/// POST; the body is passed as async state so OnRequest can write it once the request stream is
	/// ready.
	/// </summary>
	public Http(string url, byte[] data, Dictionary<string, string> headers)
	{
		this.url = url;
		Init(headers);

		req.Method = "POST";
		var ar = req.BeginGetRequestStream(OnRequest, (object)data);
	}
	#endregion

	/// <summary>
	/// Switches an already built request to POST with no body; Method must be set before the
	/// request stream is opened.
	/// </summary>
	public void Request()
	{
		req.Method = "POST";
		var ar = req.BeginGetRequestStream(OnRequest, null);
	}

	/// <summary>
	/// A null body skips the write, so the request goes out with an empty body.
	/// </summary>
	public void EndRequestStream(IAsyncResult ar)
	{
		var data = (byte[])ar.AsyncState;
		Debug.Log("EndRequestStream " + data);
		if(data != null)
		{
			using(var stream = req.EndGetRequestStream(ar))
				stream.Write(data, 0, data.Length);
		}
	}

	/// <summary>
	/// Reads the whole response into bytes and only then sets isDone, so waiters see a complete
	/// array.
	/// </summary>
	public void EndRequest(IAsyncResult ar)
	{
		var response = (HttpWebResponse)req.EndGetResponse(ar);
		var code = response.StatusCode;

		var length = response.ContentLength; //Also header "Content-Length: 40127212" {, "Content-Length"}
		// ContentLength is -1 when the server sends none; Max(0, ...) turns that into an initial
		// capacity of 0 and the stream grows as it is written. Lengths above int.MaxValue do not
		// fit the int cast.
		using(var memStream = new NonBlockingMemoryStream((int)Math.Max(0, length)))
		using(var rsp = response.GetResponseStream())
		{
			var buffer = new byte[65536];
			int len;
			while((len = rsp.Read(buffer, 0, buffer.Length)) > 0)
			{
				memStream.Write(buffer, 0, len);
			}
			this.bytes = memStream.ToArray();
		}
		isDone = true;
	}

	/// <summary>
	/// Returns an empty list, not null, when the field is absent.
	/// </summary>
	public List<string> GetHeader(string headerField)
	{
		var headers = new List<string>();
		lock(res)
		{ // Also cookies
			var values = res.GetValues(headerField);
			if(values != null)
				headers.AddRange(values);
		}
		return headers;
	}

	/// <summary>
	/// Dispose stream
	/// </summary>
	public void Dispose() {
		if(stream != null) {
			stream.Dispose();
		}
	}

	/// <summary>
	/// Headers from the dictionary go into res, the collection GetHeader and RestoreCookies read
	/// from.
	/// </summary>
	void Init(Dictionary<string, string> dictionary = null)
	{
		req = (HttpWebRequest)WebRequest.Create(url);
		res = new WebHeaderCollection();
		// https://support.microsoft.com/en-us/kb/306149
		// IIS recycling https://msdn.microsoft.com/en-us/library/bb763130.aspx
		req.KeepAlive = false;
		if(dictionary != null)
		{
			foreach(var header in dictionary)
			{
				res.Set(header.Key, header.Value);
			}
		}
		if(cookies.Count > 0)
		{ // Also header "Set-Cookie"
			// Joins all stored cookies with ";" into one Cookie header sent on every request this
			// instance makes.
			req.Headers.Add("cookie", String.Join(";", cookies.ToArray()));
		}
	}

	void RestoreCookies()
	{
		// Only the first Set-Cookie value is kept, split on ";" so each attribute becomes a
		// separate list entry.
		var c = res.Get("Set-Cookie"); // Also response.Cookies = HttpWebResponse.Cookies, and response.Headers.Get("Set-Cookie")
		if(c != null)
		{
			cookies = res.Get("Set-Cookie").Split(';').ToList<string>();
		}
	}

	/// <summary>
	/// Runs on a worker thread. It always ends by setting isDone, so a coroutine waiting on
	/// keepWaiting is released on success and on failure alike.
	/// </summary>
	void OnResponse(IAsyncResult ar)
	{
		NonBlockingMemoryStream memStream = null;
		try
		{
			var response = (HttpWebResponse)req.EndGetResponse(ar);
			if(response.GetResponseStream() == null)
				throw new Exception("NoResponseStream");

			var length = response.ContentLength; //Also header "Content-Length: 40127212" {, "Content-Length"}
			memStream = new NonBlockingMemoryStream((int)Math.Max(0, length));

			var code = response.StatusCode;
			using(var rsp = response.GetResponseStream())
			{
				var buffer = new byte[65536];
				if(Debug.isDebugBuild) Debug.Log("byte[" + length + "]");
				int len;
				while((len = rsp.Read(buffer, 0, buffer.Length)) > 0)
				{
					memStream.Write(buffer, 0, len);
				}
				// The stream stays open for the caller after this; Dispose closes it.
				this.stream = memStream;
			}
		}
		catch(WebException e)
		{
			if(Debug.isDebugBuild) Debug.Log(e.Status);
			// HTTP error statuses arrive here with a response, so the server's body becomes the
			// error text.
			if(e.Response != null)
			{
				var errorResponse = (HttpWebResponse)e.Response;
				var errorStream = errorResponse.GetResponseStream();
				using(var errorReader = new StreamReader(errorStream))
					this.error = errorReader.ReadToEnd();
				// A 401 replaces the server body with a fixed message.
				if(errorResponse.StatusCode == HttpStatusCode.Unauthorized)
				{
					this.error = "Request was unauthorised";
				}
			}
			else
				this.error = e.Status.ToString();
		}
		catch(Exception e)
		{
			if(Debug.isDebugBuild) Debug.Log(e);
			this.error = e.ToString();
		}

		// memStream may hold data even when an exception came after some reads, so bytes can be
		// partial when error is set.
		if(memStream != null)
		{
			this.bytes = memStream.ToArray();
		}
		isDone = true;
	}
}

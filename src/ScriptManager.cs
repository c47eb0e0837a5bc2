/*
 * Keeps a process-wide table of named script byte arrays. Initialize writes a packed blob through
 * zlib's ZOutputStream, splits the result into name/bytes records and swaps in the new table.
 * AddScript inserts single entries, and GetScript returns null for unknown names.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ComponentAce.Compression.Libs.zlib;

public class ScriptManager
{
	private static Dictionary<string, byte[]> g_dicScript = new Dictionary<string, byte[]>();

	private static bool g_useLocal = false;
	public static bool UseLocal
	{
		get { return g_useLocal; }
	}

	public static bool Initialize(byte[] data, bool useLocal)
	{
		g_useLocal = useLocal;

		Dictionary<string, byte[]> dicScript = new Dictionary<string, byte[]>();
		MemoryStream mc = new MemoryStream();
		ComponentAce.Compression.Libs.zlib.ZOutputStream zs = new ComponentAce.Compression.Libs.zlib.ZOutputStream(mc);

		zs.Write(data, 0, data.Length);
		zs.Close();

		byte[] buf = mc.ToArray();

		// Each record is a 4-byte length, that many UTF-16 name bytes, a 4-byte length and that
		// many script bytes. A two-character name therefore takes 4+4+4 bytes before its script.
		int currentPos = 0;
		while (currentPos < buf.Length)
		{
			int filenameLength = BitConverter.ToInt32(buf, currentPos);
			currentPos += 4;
			string filename = new string(System.Text.Encoding.Unicode.GetChars(buf, currentPos, filenameLength));
			currentPos += filenameLength;

			int scriptLength = BitConverter.ToInt32(buf, currentPos);
			currentPos += 4;

			byte[] script = new byte[scriptLength];
			System.Buffer.BlockCopy(buf, currentPos, script, 0, scriptLength);
			currentPos += scriptLength;

			// A repeated name throws here. Because the table is assigned only after the loop, the
			// previous table then stays in place.
			dicScript.Add(filename, script);
		}

		g_dicScript = dicScript;

        return true;
	}

	public static bool AddScript(string fileName, byte[] data)
	{
		g_dicScript.Add(fileName, data);
		return true;
	}

	public static byte[] GetScript(string scriptName)
	{
		byte[] data = null;
		if (g_dicScript.TryGetValue(scriptName, out data)) 
		{
			return data;
		}

		return null;
	}
    
}

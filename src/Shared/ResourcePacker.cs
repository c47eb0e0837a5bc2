/*
 * Packs bytes by gzip-compressing them and then encrypting them with Rijndael in CBC mode under a
 * fixed key; unpacking reverses both steps. The packed layout is a 4-byte IV length, the IV, then
 * the ciphertext. Unpack reads that header back to rebuild the decryptor, so both methods must
 * keep the same key, mode, padding and block size.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Ionic.Zlib;

namespace Shared
{
	public class ResourcePacker
	{
		private static readonly string tempEncryptionKey = "12345678901234567890123456789012";

		/// <summary>
		/// Copies in 1024-byte chunks until Read returns 0, then flushes the destination; neither
		/// stream is closed.
		/// </summary>
		private static void CopyStream(Stream src, Stream dest)
		{
			byte[] buffer = new byte[1024];
			int length = src.Read(buffer, 0, buffer.Length);
			while (length > 0)
			{
				dest.Write(buffer, 0, length);
				length = src.Read(buffer, 0, buffer.Length);
			}
			dest.Flush();
		}

		public static byte[] Pack(byte[] data)
		{
			using (MemoryStream stream = new MemoryStream(data))
			{
				return Pack(stream);
			}
		}
		public static byte[] Pack(Stream inStream)
		{
			RijndaelManaged rijndaelManaged = new RijndaelManaged();
			rijndaelManaged.Key = Encoding.UTF8.GetBytes(ResourcePacker.tempEncryptionKey);
			rijndaelManaged.GenerateIV();
			rijndaelManaged.Mode = CipherMode.CBC;
			rijndaelManaged.Padding = PaddingMode.PKCS7;
			rijndaelManaged.BlockSize = 128;
			ICryptoTransform transform = rijndaelManaged.CreateEncryptor();


			byte[] compressed = null;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				// The gzip stream is disposed before ToArray so that its final block and trailer
				// are in the buffer. leaveOpen keeps the memory stream usable for that read.
				using (GZipStream gzipStream = new GZipStream(memoryStream, CompressionMode.Compress, true))
				{
					CopyStream(inStream, gzipStream);
				}
				compressed = memoryStream.ToArray();
			}
			byte[] final = null;
			using (MemoryStream memoryStream = new MemoryStream(compressed))
			{
				using (MemoryStream memoryStream2 = new MemoryStream())
				{
					// The IV is written in the clear ahead of the ciphertext, because Unpack needs
					// it and a new one is generated on each call.
					memoryStream2.Write(BitConverter.GetBytes(rijndaelManaged.IV.Length), 0, 4);
					memoryStream2.Write(rijndaelManaged.IV, 0, rijndaelManaged.IV.Length);
					// Disposing the CryptoStream writes the last PKCS7-padded block, so final is
					// read only after this block closes.
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream2, transform, CryptoStreamMode.Write))
					{
						CopyStream(memoryStream, cryptoStream);
					}
					final = memoryStream2.ToArray();
				}
			}
			return final;
		}

		public static byte[] Unpack(byte[] data)
		{
			using (MemoryStream stream = new MemoryStream(data))
			{
				return Unpack(stream);
			}
		}
		public static byte[] Unpack(Stream inStream)
		{
			int iv_size = 0;
			byte[] iv_data = null;
			byte[] buffer = new byte[4];
			// The first four bytes hold the IV length as Pack wrote it, in this machine's byte
			// order.
			inStream.Read(buffer, 0, 4);
			iv_size = BitConverter.ToInt32(buffer, 0);
			iv_data = new byte[iv_size];
			inStream.Read(iv_data, 0, iv_size);
			RijndaelManaged rijndaelManaged = new RijndaelManaged();
			rijndaelManaged.Key = Encoding.UTF8.GetBytes(tempEncryptionKey);
			rijndaelManaged.IV = iv_data;
			rijndaelManaged.Mode = CipherMode.CBC;
			rijndaelManaged.Padding = PaddingMode.PKCS7;
			rijndaelManaged.BlockSize = 128;
			ICryptoTransform transform = rijndaelManaged.CreateDecryptor();

			byte[] decrypted = null;
			using (MemoryStream ms = new MemoryStream())
			{
				// Decrypts from the current position, just past the IV, to the end of the input.
				using (CryptoStream cryptoStream = new CryptoStream(inStream, transform, CryptoStreamMode.Read))
				{
					CopyStream(cryptoStream, ms);
				}
				decrypted = ms.ToArray();
			}

			byte[] final = null;
			using (MemoryStream ms1 = new MemoryStream(decrypted))
			{
				using (MemoryStream ms2 = new MemoryStream())
				{
					using (GZipStream gzipStream = new GZipStream(ms1, CompressionMode.Decompress, true))
					{
						CopyStream(gzipStream, ms2);
					}
					final = ms2.ToArray();
				}
			}

			return final;
		}
	}
}

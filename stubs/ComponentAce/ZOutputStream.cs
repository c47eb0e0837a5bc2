// Replacement for zlib.net (ComponentAce.Compression.Libs.zlib), not served: ZOutputStream runs DotNetZip's Ionic.Zlib codec.
using System;
using System.IO;
using Ionic.Zlib;

namespace ComponentAce.Compression.Libs.zlib
{
	/// <summary>Writes through to a target stream: inflating with (Stream), deflating with (Stream, level); level -1 is zlib's default.</summary>
	public class ZOutputStream : Stream
	{
		readonly Stream target;
		readonly bool compress;
		readonly ZlibCodec z = new ZlibCodec();
		readonly byte[] buf = new byte[16384];
		bool ended;

		public ZOutputStream(Stream target)
		{
			this.target = target;
			z.InitializeInflate();
		}

		public ZOutputStream(Stream target, int level)
		{
			this.target = target;
			compress = true;
			z.InitializeDeflate(level < 0 ? CompressionLevel.Default : (CompressionLevel)level);
		}

		/// <summary>Flush type of each write, numbered as zlib's (0 none ... 4 finish).</summary>
		public int FlushMode { get; set; }
		public long TotalIn => z.TotalBytesIn;
		public long TotalOut => z.TotalBytesOut;

		public override bool CanRead => false;
		public override bool CanSeek => false;
		public override bool CanWrite => true;
		public override long Length => TotalIn;
		public override long Position { get => TotalIn; set => throw new NotSupportedException(); }

		public override void Write(byte[] buffer, int offset, int count) => Run(buffer, offset, count, (FlushType)FlushMode);
		public override void WriteByte(byte b) => Write(new[] { b }, 0, 1);
		public void WriteByte(int b) => Write(new[] { (byte)b }, 0, 1);

		/// <summary>Feeds the codec and writes all it gives into the target; returns the codec's last code.</summary>
		int Run(byte[] buffer, int offset, int count, FlushType flush)
		{
			z.InputBuffer = buffer;
			z.NextIn = offset;
			z.AvailableBytesIn = count;
			int rc;
			do
			{
				z.OutputBuffer = buf;
				z.NextOut = 0;
				z.AvailableBytesOut = buf.Length;
				rc = compress ? z.Deflate(flush) : z.Inflate(flush);
				if (rc < 0 && rc != ZlibConstants.Z_BUF_ERROR) throw new ZlibException(z.Message);
				target.Write(buf, 0, buf.Length - z.AvailableBytesOut);
			} while (rc == ZlibConstants.Z_OK && (z.AvailableBytesIn > 0 || z.AvailableBytesOut == 0));
			return rc;
		}

		/// <summary>Ends the zlib data: deflating writes what is left, inflating checks the data was whole.</summary>
		public void finish()
		{
			if (!ended && Run(buf, 0, 0, FlushType.Finish) != ZlibConstants.Z_STREAM_END) throw new ZlibException("incomplete zlib data");
		}

		/// <summary>Frees the codec; after it, finish does nothing.</summary>
		public void end()
		{
			if (ended) return;
			ended = true;
			if (compress) z.EndDeflate(); else z.EndInflate();
		}

		public override void Close() { finish(); end(); target.Close(); }
		public override void Flush() => target.Flush();

		public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
		public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
		public override void SetLength(long value) => throw new NotSupportedException();
	}
}

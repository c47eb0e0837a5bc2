/*
 * A FIFO byte stream guarded by one lock, so writers and readers on different threads take turns.
 * Write copies the input into chunks of at most 4 MiB and queues them in order. Read copies from
 * the current chunk only, so one read never spans two chunks and may return fewer bytes than asked
 * for.
 */
using System;
using System.Collections.Generic;
using SLua;
using System.Linq;
using UnityEngine;

[CustomLuaClass]
public class ByteBufferStream
{
    private object m_lock = new object();
    /// <summary>
    /// m_buff is the chunk now being read, with m_readOffset tracking progress inside it; null
    /// means the next Read takes a new chunk from the queue.
    /// </summary>
    private byte[] m_buff;
    private int m_readOffset;
    /// <summary>
    /// This is the maximum chunk size, 4 MiB.
    /// </summary>
    private int m_length = 1024 * 1024 * 4;
    private Queue<byte[]> m_buffQueue = new Queue<byte[]>();

    public void Write(byte[] buff, int offset, int length)
    {
        lock (m_lock)
        {
            int written = 0;
            // The do-while runs at least once, so a zero-length write still queues an empty chunk.
            // A 10 MiB write queues chunks of 4, 4 and 2 MiB.
            do
            {
                var buffSegment = new byte[Math.Min(length - written, m_length)];
                Array.Copy(buff, offset + written, buffSegment, 0, buffSegment.Length);
                m_buffQueue.Enqueue(buffSegment);
                written += buffSegment.Length;
            } while (written < length);
        }
    }

    public int Read(byte[] buff, int offset, int length)
    {
        lock (m_lock)
        {
            if (m_buff == null)
            {
                if (m_buffQueue.Count > 0)
                {
                    m_buff = m_buffQueue.Dequeue();
                    m_readOffset = 0;
                }
                else
                {
                    // Returns 0 when there is nothing queued.
                    return 0;
                }
            }

            int read = 0;
            int buffLength = m_buff.Length;

            // Reads are capped at what is left in the chunk. Example: with a 100-byte chunk,
            // asking for 60 returns 60; asking for 60 again returns 40 and frees the chunk.
            if ((m_readOffset + length) <= buffLength)
            {
                Array.Copy(m_buff, m_readOffset, buff, offset, length);
                read = length;
                m_readOffset += length;
            }
            else
            {
                Array.Copy(m_buff, m_readOffset, buff, offset, buffLength - m_readOffset);
                read = buffLength - m_readOffset;
                m_readOffset = buffLength;
            }

            if (m_readOffset >= buffLength)
            {
                // Once a chunk is used up it is dropped, so an empty queued chunk produces a
                // 0-byte read.
                m_buff = null;
            }

            return read;
        }
    }
}

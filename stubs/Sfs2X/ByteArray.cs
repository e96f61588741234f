// Stand-in for the SmartFox 2X client API: ByteArray, a byte buffer with UTF strings
// (2-byte big-endian length + UTF-8). Writes append at the end; reads start at Position.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Sfs2X.Util
{
    public class ByteArray
    {
        private readonly List<byte> buffer = new List<byte>();

        public ByteArray() { }
        public ByteArray(byte[] bytes) { buffer.AddRange(bytes); }

        public byte[] Bytes { get { return buffer.ToArray(); } }
        public int Length { get { return buffer.Count; } }
        /// <summary>The read position.</summary>
        public int Position { get; set; }
        public int BytesAvailable { get { return buffer.Count - Position; } }

        public void WriteUTF(string text)
        {
            byte[] utf = Encoding.UTF8.GetBytes(text ?? string.Empty);
            if (utf.Length > ushort.MaxValue) throw new ArgumentException("ByteArray.WriteUTF: string longer than 65535 bytes");
            buffer.Add((byte)(utf.Length >> 8));
            buffer.Add((byte)utf.Length);
            buffer.AddRange(utf);
        }

        public string ReadUTF()
        {
            if (BytesAvailable < 2) throw new EndOfStreamException("ByteArray.ReadUTF: no length at position " + Position);
            int length = (buffer[Position] << 8) | buffer[Position + 1];
            if (BytesAvailable < 2 + length) throw new EndOfStreamException("ByteArray.ReadUTF: " + length + " bytes asked, " + (BytesAvailable - 2) + " left");
            string text = Encoding.UTF8.GetString(buffer.GetRange(Position + 2, length).ToArray());
            Position += 2 + length;
            return text;
        }
    }
}

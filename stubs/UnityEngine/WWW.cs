// Stand-in for Unity's WWW download: it reads the bytes at a file:// URL or at a path relative to
// the working directory (a file it can't read is its error), and reads a PNG's width and height
// from its header. Dispose lets the bytes go.
using System;
using System.IO;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        readonly string url;

        public WWW(string url)
        {
            this.url = url;
            try
            {
                bytes = Networking.Download.Bytes(url);
            }
            catch (IOException exception)
            {
                error = exception.Message;
                bytes = new byte[0];
            }
        }

        public byte[] bytes { get; private set; }

        public string error { get; }

        public Texture2D texture => new Texture2D(BigEndian(16), BigEndian(20)) { name = Path.GetFileNameWithoutExtension(url) };

        public void Dispose() => bytes = null;

        int BigEndian(int at) => bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
    }
}

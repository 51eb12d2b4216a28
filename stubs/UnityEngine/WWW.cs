// Stand-in for Unity's WWW download: it reads the bytes at a file:// URL or at a path relative to
// the working directory, and reads a PNG's width and height from its header.
using System.IO;

namespace UnityEngine
{
    public class WWW
    {
        readonly string url;

        public WWW(string url)
        {
            this.url = url;
            bytes = Networking.Download.Bytes(url);
        }

        public byte[] bytes { get; }

        public Texture2D texture => new Texture2D(BigEndian(16), BigEndian(20)) { name = Path.GetFileNameWithoutExtension(url) };

        int BigEndian(int at) => bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
    }
}

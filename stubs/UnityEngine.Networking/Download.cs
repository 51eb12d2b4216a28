// Stand-in for UnityEngine.Networking, the download layer under WWW: reads local files in place of
// the promotion server.
using System.IO;

namespace UnityEngine.Networking
{
    internal static class Download
    {
        internal static byte[] Bytes(string url) => File.ReadAllBytes(url.StartsWith("file://") ? url.Substring("file://".Length) : url);
    }
}

using System.Runtime.InteropServices;
using UnityEngine;

namespace EasyMobile
{
    public static class iOSNativeShare
    {
        public struct ShareData
        {
            public string text;
            public string url;
            public string image;
            public string subject;
        }

#if UNITY_IOS && !UNITY_EDITOR
        [DllImport("__Internal")]
        private static extern void _ShareImage(string imagePath, string message, string subject);
#endif

        public static void ShareImage(string imagePath, string message, string subject = "")
        {
#if UNITY_IOS && !UNITY_EDITOR
        _ShareImage(imagePath, message, subject);
#endif
        }
    }
}

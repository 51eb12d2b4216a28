// Stand-in for the Android device behind Unity's AndroidJavaClass and AndroidJavaObject: the
// current activity, its package manager, and a launch intent for each package that the host lists
// as installed (null for the others). The stand-in holds no Java reference, so Dispose has nothing
// to release.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string className;

        public AndroidJavaObject(string className) => this.className = className;

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
            {
                return (T)(object)new AndroidJavaObject("android.app.Activity");
            }
            throw new InvalidOperationException("No static field " + fieldName + " in " + className);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            if (className == "android.app.Activity" && methodName == "getPackageManager")
            {
                return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
            }
            if (className == "android.content.pm.PackageManager" && methodName == "getLaunchIntentForPackage")
            {
                return Host.InstalledPackages.Contains((string)args[0]) ? (T)(object)new AndroidJavaObject("android.content.Intent") : default;
            }
            throw new InvalidOperationException("No method " + methodName + " in " + className);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

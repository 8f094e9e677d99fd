// Stand-in for UnityEngine.AndroidJavaClass: a Java class on the stand-in Android host.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

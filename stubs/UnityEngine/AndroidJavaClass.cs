// Part of the plain stand-in for Unity's engine API: AndroidJavaClass, a Java class as an AndroidJavaObject.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

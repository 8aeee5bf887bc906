// Part of the plain stand-in for Unity's engine API: AndroidJavaObject. There is no Java VM here: calls and field
// reads give the default value, and a plain AndroidJavaObject where a call or static field read asks for one.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
        }

        public T Call<T>(string methodName, params object[] args) => Result<T>();

        public T Get<T>(string fieldName) => default(T);

        public T GetStatic<T>(string fieldName) => Result<T>();

        static T Result<T>() => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(null) : default(T);

        public void Dispose()
        {
        }
    }
}

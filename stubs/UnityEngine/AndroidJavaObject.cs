// Part of the plain stand-in for Unity's engine API: AndroidJavaObject. There is no Java VM here: calls and field
// reads give the default value.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
        }

        public T Call<T>(string methodName, params object[] args) => default(T);

        public T Get<T>(string fieldName) => default(T);

        public T GetStatic<T>(string fieldName) => default(T);

        public void Dispose()
        {
        }
    }
}

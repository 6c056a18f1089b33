// Stand-in for the Android activity reached through AndroidJavaClass (ads, web views, tweet, gallery and
// quit are the Android host's): each call is printed with its arguments; "quit" ends the host.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("activity." + methodName + "(" + string.Join(", ", args.Select(a => "\"" + a + "\"")) + ")");
            if (methodName == "quit") Engine.quit = true;
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();
    }
}

// Stand-in for the Android activity that hosts the game, reached through AndroidJavaClass
// ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity"). It prints
// each call; static queries answer the default (nothing paid); openVideo reports the video as
// watched, as the real activity does, by sending RewardSuccess to the object RewardNode.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            Print(methodName, args);
            if (methodName == "openVideo")
                GameObject.Find("RewardNode")?.SendMessage("RewardSuccess");
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Print(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Print(methodName, args);
            return default(T);
        }

        static void Print(string methodName, object[] args)
        {
            Console.WriteLine("Android: " + methodName + "(" + string.Join(", ", args.Select(a => a.ToString())) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly AndroidJavaObject activity = new AndroidJavaObject();
        readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName) where T : class
        {
            return className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" ? activity as T : null;
        }
    }
}

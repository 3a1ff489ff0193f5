// Stand-in for Unity's Android Java bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaRunnable) and for the Java side:
// each call is printed and handed to the C# stand-in of the Java class it names, if there is one, which answers
// on a later frame through UnityPlayer.UnitySendMessage as Java does.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        private readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return (T)(Invoke(methodName, args) ?? default(T)); }
        public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return (T)(Invoke(methodName, args) ?? default(T)); }
        /// <summary>
        /// Calls a static method named after the field here, whereas Unity reads the Java field.
        /// </summary>
        public T GetStatic<T>(string fieldName) { return (T)(Invoke(fieldName, new object[0]) ?? default(T)); }

        private object Invoke(string methodName, object[] args)
        {
            Console.WriteLine("android: " + className.Split('.').Last() + "." + methodName + "(" + string.Join(", ", args) + ")");
            MethodInfo method = typeof(AndroidJavaObject).Assembly.GetType(className)?.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static);
            return method == null ? null : method.Invoke(null, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static void UnitySendMessage(string gameObjectName, string methodName, string message)
        {
            Engine.Later(Engine.FrameTime, () => GameObject.Find(gameObjectName)?.SendMessage(methodName, message));
        }
    }
}

namespace com.norlelix.game.mi
{
    // The Mi ad SDK: a video plays for a second, then reports that it was watched to the end.
    public static class MiAdManager
    {
        public static void DisplayVideo(string placement)
        {
            Engine.Later(1f, () => com.unity3d.player.UnityPlayer.UnitySendMessage("VIDEOREWARD", "VedioReward", "playCompleted"));
        }

        public static void DisplayBanner() { Console.WriteLine("ads: banner"); }
        public static void DisplayInsert() { Console.WriteLine("ads: interstitial"); }
    }
}

namespace com.elnolio.lysq.game.mi
{
    // The Mi pay SDK: no payment is made here, so it answers unpaid. Only a test sets answerPaid.
    public static class PayManager
    {
        public static bool answerPaid;

        public static void DoPay(string productId)
        {
            com.unity3d.player.UnityPlayer.UnitySendMessage("IAPSMANAGER", "IAPS_Buy", answerPaid ? productId : "");
        }
    }
}

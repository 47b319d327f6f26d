// A stand-in for Unity's Android bridge (the Android side is not here): each call is logged with its
// class, method and arguments, and does nothing else.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        /// <summary>
        /// The field stands for a Java object named after its class and field.
        /// </summary>
        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Call(methodName, args);
        }

        public override string ToString()
        {
            return className;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

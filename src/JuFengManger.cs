/*
 * Forwards tracking events to methods on the current Android activity through JNI. Each public
 * method calls a Java method of the same name on the activity and packs its arguments into an
 * object array. The Java side must define those methods with matching parameter types.
 */
using UnityEngine;

public class JuFengManger : Singleton<JuFengManger>
{
    AndroidJavaObject juFengJava;

    AndroidJavaObject GetJuFengJava()
    {
        // The activity is looked up once through UnityPlayer and cached for later calls.
        if (juFengJava == null)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            juFengJava = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
        return juFengJava;
    }

    /// <summary>
    /// 用户注册
    /// </summary>
    /// <param name="method">注册账号类型</param>
    /// <param name="is_success">注册是否成功</param>
    public void setRegister(string method = "mobile", bool is_success = true)
    {
        GetJuFengJava().Call("setRegister",  new object[] { method, is_success });
    }


    /// <summary>
    /// 等级升级
    /// </summary>
    /// <param name="level">等级</param>
    public void setUpdateLevel(int level)
    {
        
        GetJuFengJava().Call("setUpdateLevel", new object[] { level });
    }
    /// <summary>
    /// 自定义事件
    /// </summary>
    public void onEventV3(string btn_name,string _params)
    {
        GetJuFengJava().Call("onEventV3", new object[] { btn_name, _params});
    }
    /// <summary>
    /// 用户唯一 ID 设置
    /// </summary>
    public void setUserUniqueID(string id)
    {

        GetJuFengJava().Call("setUserUniqueID", new object[] { id });
    }

    /// <summary>
    /// 事件上报
    /// </summary>
    public void setPurchase()
    {

        // Sends the same fixed arguments on every call; callers pass nothing.
        GetJuFengJava().Call("setPurchase", new object[] { "1", "zuan", "1101", 1, "支付宝", "RMB", true,6 });
    }
}

using System;
using System.Collections.Generic;
/// <summary>
/// 事件管理
/// </summary>
public class EventManager
{
    /// <summary>
    /// One delegate chain per event id. Static, so it is shared by the whole game and lives until
    /// ClearAllEvents. It is not synchronized and assumes all calls come from one thread.
    /// </summary>
    private static Dictionary<int, Delegate> events = new Dictionary<int, Delegate>();
    /// <summary>
    /// 添加监听
    /// </summary>
    /// <param name="id">监听键值</param>
    /// <param name="listener">监听回调</param>
    public static void AddListener(int id, EventAction0 listener)
    {
        AddDelegate(id, listener);
    }
    /// <summary>
    /// 移除监听回调
    /// </summary>
    /// <param name="id">监听键值</param>
    /// <param name="listener">监听回调</param>
    public static void RemoveListener(int id, EventAction0 listener = null)
    {
        RemoveDelegate(id, listener);
    }
    /// <summary>
    /// 添加监听
    /// </summary>
    /// <param name="id">监听键值</param>
    /// <param name="listener">监听回调</param>
    public static void AddListener<T1>(int id, EventAction1<T1> listener)
    {
        AddDelegate(id, listener);
    }
    /// <summary>
    /// 移除监听回调
    /// </summary>
    /// <param name="id">监听键值</param>
    /// <param name="listener">监听回调</param>
    public static void RemoveListener<T1>(int id, EventAction1<T1> listener = null)
    {
        RemoveDelegate(id, listener);
    }

    /// <summary>
    /// 添加监听
    /// </summary>
    /// <param name="id">监听键值</param>
    /// <param name="listener">监听回调</param>
    public static void AddListener<T1, T2>(int id, EventAction2<T1, T2> listener)
    {
        AddDelegate(id, listener);
    }
    /// <summary>
    /// 移除监听回调
    /// </summary>
    /// <param name="id">监听键值</param>
    /// <param name="listener">监听回调</param>
    public static void RemoveListener<T1, T2>(int id, EventAction2<T1, T2> listener = null)
    {
        RemoveDelegate(id, listener);
    }

    /// <summary>
    /// 添加监听
    /// </summary>
    /// <param name="id">监听键值</param>
    /// <param name="listener">监听回调</param>
    public static void AddListener<T1, T2, T3>(int id, EventAction3<T1, T2, T3> listener)
    {
        AddDelegate(id, listener);
    }
    /// <summary>
    /// 移除监听回调
    /// </summary>
    /// <param name="id">监听键值</param>
    /// <param name="listener">监听回调</param>
    public static void RemoveListener<T1, T2, T3>(int id, EventAction3<T1, T2, T3> listener = null)
    {
        RemoveDelegate(id, listener);
    }
    /// <summary>
    /// 添加监听
    /// </summary>
    /// <param name="id">监听键值</param>
    /// <param name="listener">监听回调</param>
    public static void AddListener<T1, T2, T3, T4>(int id, EventAction4<T1, T2, T3, T4> listener)
    {
        AddDelegate(id, listener);
    }
    /// <summary>
    /// 移除监听回调
    /// </summary>
    /// <param name="id">监听键值</param>
    /// <param name="listener">监听回调</param>
    public static void RemoveListener<T1, T2, T3, T4>(int id, EventAction4<T1, T2, T3, T4> listener = null)
    {
        RemoveDelegate(id, listener);
    }

    /// <summary>
    /// 添加回调事件
    /// </summary>
    /// <param name="id">事件键值</param>
    /// <param name="del">事件回调</param>
    static void AddDelegate(int id, Delegate del)
    {
        if (events.ContainsKey(id))
        {
            // Delegate.Combine throws ArgumentException when the delegate types differ, so every
            // listener on one id must use the same EventAction type and type arguments.
            events[id] = Delegate.Combine(events[id], del);
        }
        else
        {
            // The first listener for an id fixes the delegate type that later listeners on that id
            // must match.
            events[id] = del;
        }
    }
    /// <summary>
    /// 移除回调事件
    /// </summary>
    /// <param name="id">事件键值</param>
    /// <param name="del">移除回掉（如果为null则移除所有相同id的回调）</param>
    static void RemoveDelegate(int id, Delegate del = null)
    {
        // Removing from an unknown id does nothing.
        if (events.ContainsKey(id))
        {
            if (del == null)
            {
                // Passing a null listener removes every callback under this id, whatever its
                // signature.
                events.Remove(id);
            }
            else
            {

                // Delegate.Remove drops only the last matching occurrence from the invocation
                // list, so a listener that was added twice has to be removed twice. When it was
                // the only entry the result is null, and the key is then removed so that
                // ContainsEventKey and Brocast report false.
                Delegate d = Delegate.Remove(events[id], del);
                if (d == null)
                {
                    events.Remove(id);
                }
                else
                {
                    events[id] = d;
                }
            }
        }
    }
    /// <summary>
    /// 是否包含事件键值
    /// </summary>
    /// <param name="id">事件键值</param>
    /// <returns>true：包含 false：未包含</returns>
    public static bool ContainsEventKey(int id)
    {
        return events.ContainsKey(id);
    }
    /// <summary>
    /// 广播
    /// </summary>
    /// <param name="id">广播键值</param>
    public static bool Brocast(int id)
    {
        if (events.ContainsKey(id))
        {
            ((EventAction0)events[id])();
            // True means at least one callback was registered and ran. Any exception thrown by a
            // callback stops the later callbacks in the chain.
            return true;
        }
        return false;
    }
    /// <summary>
    /// 广播
    /// </summary>
    /// <typeparam name="T1">广播数据类型</typeparam>
    /// <param name="id">广播键值</param>
    /// <param name="arg1">广播数据</param>
    public static bool Brocast<T1>(int id, T1 arg1)
    {
        if (events.ContainsKey(id))
        {
            ((EventAction1<T1>)events[id])(arg1);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 广播
    /// </summary>
    /// <param name="id">广播键值</param>
    /// <param name="arg1">广播数据</param>
    public static bool Brocast<T1, T2>(int id, T1 arg1, T2 arg2)
    {
        if (events.ContainsKey(id))
        {
            ((EventAction2<T1, T2>)events[id])(arg1, arg2);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 广播
    /// </summary>
    /// <param name="id">广播键值</param>
    /// <param name="arg1">广播数据</param>
    public static bool Brocast<T1, T2, T3>(int id, T1 arg1, T2 arg2, T3 arg3)
    {
        if (events.ContainsKey(id))
        {
            ((EventAction3<T1, T2, T3>)events[id])(arg1, arg2, arg3);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 广播
    /// </summary>
    /// <param name="id">广播键值</param>
    /// <param name="arg1">广播数据</param>
    public static bool Brocast<T1, T2, T3, T4>(int id, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
    {
        if (events.ContainsKey(id))
        {
            ((EventAction4<T1, T2, T3, T4>)events[id])(arg1, arg2, arg3, arg4);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 清除所有事件
    /// </summary>
    public static void ClearAllEvents()
    {
        // This removes listeners of every id, including those registered by systems that still
        // expect callbacks.
        events.Clear();
    }
}

/// <summary>
/// Generic void callback types that take zero to four arguments; HttpManager uses the one-argument
/// form for response strings.
/// </summary>
public delegate void EventAction0();
public delegate void EventAction1<T1>(T1 arg1);
public delegate void EventAction2<T1, T2>(T1 arg1, T2 arg2);
public delegate void EventAction3<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);
public delegate void EventAction4<T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);

/// <summary>
/// Void callback type whose fourth argument is passed by reference, so the callee can overwrite the
/// caller's variable.
/// </summary>
internal delegate void ActionWithRef<T1, T2, T3, T4>(T1 first, T2 second, T3 third, ref T4 fourth);

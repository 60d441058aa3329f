/// <summary>
/// Callback that is handed a newly received IInfo.
/// </summary>
public delegate void InfoReceivedHandler(IInfo info);

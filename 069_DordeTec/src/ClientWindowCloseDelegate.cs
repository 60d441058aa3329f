/// <summary>A window content asks its host window to close.</summary>
public delegate void ClientWindowCloseDelegate();

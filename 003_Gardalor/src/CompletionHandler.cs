/// <summary>
/// Callback type that takes no arguments and returns nothing, named for completion.
/// </summary>
public delegate void CompletionHandler();

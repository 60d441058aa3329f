/// <summary>
/// Static, writable integer defaults: level range 1 to 10, default level, queue size, initial step
/// and a flag value.
/// </summary>
public class Defaults
{
  public class Limits
  {
    public static int MinimumLevel = 1;
    public static int MaximumLevel = 10;
    public static int DefaultLevel = 1;
    public static int MaximumQueueSize = 10;
    public static int InitialStep = 1;
  }

  public class DefaultFlags
  {
    public static int Value = 1;
  }
}

/// <summary>The shell's name and version as its title shows them.</summary>
public static class ProcessInfoProvider
{
    public static string GetVersionString()
    {
        System.Reflection.AssemblyName name = typeof(ProcessInfoProvider).Assembly.GetName();
        return name.Name + " " + name.Version;
    }
}

namespace Gardalor.GUI
{
    /// <summary>Makes the program's standard windows for plug-ins.</summary>
    public interface ISdkGuiFabric
    {
    }
}

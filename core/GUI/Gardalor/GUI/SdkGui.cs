namespace Gardalor.GUI
{
    /// <summary>The program's GUI factory for plug-ins.</summary>
    public static class SdkGui
    {
        public static ISdkGuiFabric SdkGuiFabric { get; set; }
    }
}

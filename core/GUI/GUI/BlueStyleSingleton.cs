namespace GUI
{
    /// <summary>The program-wide choice of the styled windows' look: a program sets it before its first window.</summary>
    public class BlueStyleSingleton
    {
        public static BlueStyleSingleton Instance { get; } = new BlueStyleSingleton();

        /// <summary>The styled windows show a blue title bar.</summary>
        public bool UseBlueHeader { get; set; }
    }
}

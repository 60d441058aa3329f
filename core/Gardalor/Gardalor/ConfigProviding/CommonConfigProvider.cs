namespace Gardalor.ConfigProviding
{
    /// <summary>What the program expects of the servers whose configs it reads: the product type they are (null: any).</summary>
    public class CommonConfigProvider
    {
        public static CommonConfigProvider Default { get; } = new CommonConfigProvider();

        public string ProductType { get; set; }
    }
}

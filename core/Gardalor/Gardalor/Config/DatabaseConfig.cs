namespace Gardalor.Config
{
    /// <summary>The address and account of the server's database management system.</summary>
    public class DatabaseConfig
    {
        public string Ip { get; set; }

        public int Port { get; set; }

        public string User { get; set; }

        public string Password { get; set; }
    }
}

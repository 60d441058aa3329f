using Localization.Strings;

namespace Gardalor.ProductVersionCheck
{
    /// <summary>
    /// Checks that a server answering a program is of the program's product and speaks the protocol
    /// version the program speaks. A server that names neither (an answer without the headers) is taken
    /// as matching.
    /// </summary>
    public class ProductChecker
    {
        /// <summary>The product the programs of this build belong to.</summary>
        public const string ProductType = "Gardalor";

        /// <summary>The configuration protocol version the programs of this build speak.</summary>
        public const string ProtocolVersion = "13";

        private static readonly ProductChecker Instance = new ProductChecker();

        public static ProductChecker GetInstance()
        {
            return Instance;
        }

        /// <summary>The product type a server must have for the programs of this build.</summary>
        public static string GetServerProductType()
        {
            return ProductType;
        }

        /// <param name="expectedProductType">The product the program works with.</param>
        /// <param name="serverVersion">The protocol version the server named.</param>
        /// <param name="serverProductType">The product type the server named.</param>
        /// <param name="serverProductName">The server's product as the message names it.</param>
        /// <param name="programName">The program as the message names it.</param>
        public ProductCheckResult CheckServerClientProductType(string expectedProductType, string serverVersion, string serverProductType,
            string serverProductName, string programName)
        {
            if (!string.IsNullOrEmpty(serverProductType) && serverProductType != expectedProductType)
            {
                return new ProductCheckResult(string.Format(ProductCheckMessages.DifferentProduct, programName, serverProductName));
            }

            if (!string.IsNullOrEmpty(serverVersion) && serverVersion != ProtocolVersion)
            {
                return new ProductCheckResult(string.Format(ProductCheckMessages.DifferentVersion, programName, serverVersion, ProtocolVersion));
            }

            return new ProductCheckResult(null);
        }
    }
}

using Recar2.Algorithms;
using Recar2.Core;
using Recar2.Protection;

namespace Recar2.Internals
{
    /// <summary>What an image or video core starts its kernel with.</summary>
    public abstract class BaseCoreInitializationParameters
    {
        /// <summary>The known plates that replace close misreadings.</summary>
        public IKnownPlatesListProvider KnownPlatesListProvider { get; set; }

        /// <summary>Gives the letters of Russian plates in Cyrillic.</summary>
        public bool DenormalizeToCyrillic { get; set; }

        public bool IsTablet { get; set; }

        public string LogDirectory { get; set; }

        /// <summary>The licence check; only the SDK's own protection, or a test's, is set here.</summary>
        internal IProtectionService ProtectionService { get; set; }

        internal virtual void SaveTo(KernelInitializationParameters parameters)
        {
            parameters.KnownPlatesListProvider = KnownPlatesListProvider;
            parameters.DenormalizeToCyrillic = DenormalizeToCyrillic;
            parameters.IsTablet = IsTablet;
            parameters.LogDirectory = LogDirectory;
            parameters.ProtectionService = ProtectionService;
            parameters.ProgramKind = ProgramKind.Sdk;
        }
    }
}

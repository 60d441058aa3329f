/*
 * Maps each process unit stage to a localized display string, using the enum member name as the
 * string id within a scope loaded from this assembly.
 */
using System;
using Dalledor.Localization;

namespace Recar2.Core {
    public static class ProcessUnitStageExtensions {
        /// <summary>
        /// The static constructor runs before the first ToLocalizedString call, so the scope and
        /// the assembly's locale data are ready on first use.
        /// </summary>
        static ProcessUnitStageExtensions() {
            LocalizationScope = new LocalizationScope("Recar2.Core.ProcessUnitStage");
            Locales.LoadFromAssembly(typeof(ProcessUnitStageExtensions).Assembly);
        }

        // ReSharper disable once ArrangeTypeMemberModifiers
        private static LocalizationScope LocalizationScope { get; }

        /// <summary>
        /// The lookup key is formed by adding the stage name to the scope.
        /// </summary>
        private static String GetLocalizedString(String stringId) => Locale.Current.GetString(LocalizationScope + stringId);

        public static String ToLocalizedString(this ProcessUnitStage state) {
            switch (state) {
                case ProcessUnitStage.NotActive:
                    return GetLocalizedString(nameof(ProcessUnitStage.NotActive));
                case ProcessUnitStage.NoMotion:
                    return GetLocalizedString(nameof(ProcessUnitStage.NoMotion));
                case ProcessUnitStage.Motion:
                    return GetLocalizedString(nameof(ProcessUnitStage.Motion));
                case ProcessUnitStage.Locate:
                    return GetLocalizedString(nameof(ProcessUnitStage.Locate));
                case ProcessUnitStage.Recognition:
                    return GetLocalizedString(nameof(ProcessUnitStage.Recognition));
                case ProcessUnitStage.Decision:
                    return GetLocalizedString(nameof(ProcessUnitStage.Decision));
                // Unknown and any value outside the named members both give the Unknown text.
                case ProcessUnitStage.Unknown:
                default:
                    return GetLocalizedString(nameof(ProcessUnitStage.Unknown));
            }
        }
    }
}

/*
 * Answers a query, without authentication, on whether an automatic update package is available. It
 * requires the is_x64 and need_packages parameters and reads an optional package_type. From these
 * it builds an UpdateType and runs three VersionProvider checks. The reply carries is_exists as
 * "1" or "0" plus the server version fields. The static "AutoUpdate" logger is exposed through the
 * ServerLogSource members.
 */
using System;

namespace Gardalor.ClientServer.XmlProcessors
{
    [Serializable, GardalorSerializable()]
    class CheckIsUpdateAvailableQueryProcessor : XmlQueryProcessor, ServerLogSource
    {
        static readonly IMcLogger Logger = LoggerFactory.GetLogger("AutoUpdate");
        public CheckIsUpdateAvailableQueryProcessor(string queryName)
            : base(queryName)
        {
        }

        public override bool NeedAuth
        {
            get
            {
                // Returning false lets this query be processed before any login.
                return false;
            }
        }

        public override XmlQueryResult ProcessXmlQuery(dynamic queryParams)
        {
            string is64Str = queryParams.is_x64;
            if (string.IsNullOrEmpty(is64Str))
            {
                // A missing field aborts the query with an exception rather than returning a
                // negative result.
                throw new GardalorException("Not set the IS_X64 field");
            }
            string needPackagesStr = queryParams.need_packages;
            if (string.IsNullOrEmpty(needPackagesStr))
            {
                throw new GardalorException("No Found Need_Packages Field");
            }
            AutoUpdateType updateType = AutoUpdateType.Client;
            if (!string.IsNullOrEmpty(queryParams.package_type))
            {
                // A failed parse leaves updateType at default(AutoUpdateType), so the Client
                // preset only survives when package_type is absent or empty.
                Enum.TryParse(queryParams.package_type, out updateType);
            }
            // Only the exact string "1" counts as true here: need_packages "1" gives Required, and
            // any other value, such as "0", gives Recommended.
            UpdateType updateTypeStruct = new UpdateType()
            {
                UpdateLevel = needPackagesStr == "1" ? AutoUpdateLevels.Required : AutoUpdateLevels.Recommended,
                Is64Bit = is64Str == "1",
                UpdateTargetType = updateType
            };

            XmlQueryResult xmlResult = new XmlQueryResult(queryName, true, "", null);
            // The && chain stops at the first false check, so the later VersionProvider calls are
            // skipped once one fails.
            bool IsAvailable = VersionProvider.HasSetupPackage(null) &&
                VersionProvider.InstallerServerStatus() &&
                VersionProvider.IsAutoUpdateAvailable(updateTypeStruct);
            xmlResult.AddField("is_exists", IsAvailable ? "1" : "0");
            // Both version values are fixed literals, and only the custom part is read at runtime.
            xmlResult.AddField(AddressFormatter.ServerVersionField, "3.6.84");
            xmlResult.AddField(AddressFormatter.ServerFileVersionField, "1.12");
            xmlResult.AddField(AddressFormatter.ServerVersionCustomPartField, CCommon.GetInstance().GetCustomPart());
            return xmlResult;
        }

        #region ServerLogSource Members

        IMcLogger ServerLogSource.LoggerInstance
        {
            // Every instance shares the same static logger.
            get { return Logger; }
        }

        string ServerLogSource.GetFormattedLogStr(string info)
        {
            return info;
        }

        #endregion
    }
}

using System;

namespace GUISDK.Reports
{
    /// <summary>
    /// Why a report can't be built; its message is shown to the user.
    /// </summary>
    [Serializable]
    public class ReportBuildingException : Exception
    {
        public ReportBuildingException(string message) : base(message)
        {
        }
    }
}

/*
 * Names the file formats a face report can be exported to.
 */
using CommonTools;

namespace FaceRecognition.Client.Report.Export {
    internal enum FaceReportExportFormat {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no format.
        /// </summary>
        Pdf = 1,
        Csv = 2,
        Xls = 3,
    }
}

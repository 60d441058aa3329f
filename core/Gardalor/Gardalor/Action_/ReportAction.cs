using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Gardalor.Email;
using Gardalor.ScheduledReports;

namespace Gardalor.Action_
{
    /// <summary>
    /// Builds the report of a video analytics module (AnalystId) with the report settings, then mails it
    /// through the chosen SMTP server and/or saves it in a folder.
    /// </summary>
    [Serializable]
    [Guid("8AA12F65-7B49-4E41-9B2B-FAB5222F9772")]
    [ActionGUILocalizedName("Common.Action.SendReportAction")]
    public class ReportAction : ActionBase
    {
        public Guid AnalystId { get; set; }

        public IScheduledReportSettings ReportSettings { get; set; }

        public MailInfo MailInfo { get; set; } = new MailInfo(string.Empty, string.Empty, string.Empty);

        public List<SmtpServer> SmtpServers { get; set; } = new List<SmtpServer>();

        /// <summary>The index in SmtpServers of the server the report is mailed through; -1 for none.</summary>
        public int SelectedServerIndex { get; set; } = -1;

        public bool NeedSendToEmail { get; set; }

        public bool NeedSaveInFolder { get; set; }

        public string FolderPath { get; set; }

        public override bool IsConfigurated => (NeedSendToEmail || NeedSaveInFolder) && ReportSettings != null;

        /// <summary>Sets where the report goes; the sender is the chosen server's address, the subject is kept.</summary>
        public void SetActionSetting(string addressTo, string folderPath, int selectedServerIndex, List<SmtpServer> servers,
            bool needSendToEmail, bool needSaveInFolder)
        {
            SmtpServers = servers;
            SelectedServerIndex = selectedServerIndex;
            string addressFrom = selectedServerIndex >= 0 && selectedServerIndex < servers.Count
                ? servers[selectedServerIndex].CreateAdressFrom()
                : string.Empty;
            MailInfo = new MailInfo(addressFrom, addressTo, MailInfo?.Subject);
            FolderPath = folderPath;
            NeedSendToEmail = needSendToEmail;
            NeedSaveInFolder = needSaveInFolder;
        }
    }
}

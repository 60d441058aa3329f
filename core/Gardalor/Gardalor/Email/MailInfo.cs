using System;

namespace Gardalor.Email
{
    /// <summary>Who a mail is from and to (addresses separated by ';' or ','), and its subject.</summary>
    [Serializable]
    public class MailInfo
    {
        public MailInfo(string addressFrom, string addressTo, string subject)
        {
            AddressFrom = addressFrom;
            AddressTo = addressTo;
            Subject = subject;
        }

        public string AddressFrom { get; }

        public string AddressTo { get; }

        public string Subject { get; }
    }
}

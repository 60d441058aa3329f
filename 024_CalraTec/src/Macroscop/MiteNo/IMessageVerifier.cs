/*
 * Defines a yes-or-no check that implementations run on a log message.
 */
namespace Macroscop.MiteNo
{
    internal interface IMessageVerifier
    {
        /// <summary>
        /// Returns true when the message passes the check.
        /// </summary>
        bool VerifyMessage(LogMessage message);
    }
}

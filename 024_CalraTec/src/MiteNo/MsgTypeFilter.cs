/*
 * Passes a message when all events are allowed, or when either its type code or its subtype code
 * is listed; for example, a listed type passes even when its subtype is not listed.
 */
namespace MiteNo
{
	internal class MsgTypeFilter : MessageFilter
	{
		private readonly MsgTypeFilterSettings _MsgTypeFilterSettings;

		public MsgTypeFilter(MsgTypeFilterSettings settings)
		{
			_MsgTypeFilterSettings = settings;
		}

		public bool VerifyMessage(LogMessage message)
		{
			if (_MsgTypeFilterSettings.AllowAllEvents)
				return true;

			if (_MsgTypeFilterSettings.AllowedLogMsgTypes.Contains((int)message.LogMessageType))
				return true;

			if (_MsgTypeFilterSettings.AllowedMsgSubTypes.Contains((int)message.LogMessageSubType))
				return true;

			return false;
		}
	}
}

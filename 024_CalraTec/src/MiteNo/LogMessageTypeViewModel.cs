/*
 * Pairs a log message type's info with its subtype view models, whose list starts empty, and a
 * nullable selection flag.
 */
using System.Collections.Generic;

namespace MiteNo
{
	class LogMessageTypeViewModel
	{
		private LogMessageTypeSlimInfo _info;
		public LogMessageTypeSlimInfo Info
		{
			get { return _info; }
			set { _info = value; }
		}

		public List<LogMessageSubTypeViewModel> LogMessageSubTypes { get; set; }

		public LogMessageTypeViewModel()
		{
			LogMessageSubTypes = new List<LogMessageSubTypeViewModel>();
		}

		public bool? IsSelected { get; set; }
	}
}

/*
 * Holds an optional from/to time-of-day pair, with a switch for each bound. Every change to a time
 * or a switch revalidates the pair and raises TimeSettingsChanged, even when validity is
 * unchanged.
 */
using System;
using System.Linq.Expressions;
using Gardalor;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;

namespace Configurator.TabAutomation.TabSchedule
{
	internal class TimeIntervalSelectorVm : BaseViewModel
	{
		#region Public properties

		public event System.Action TimeSettingsChanged;

		public DateTime TimeSelectorFrom
		{
			get { return NotifyPropertyGet( () => TimeSelectorFrom ); }
			set
			{
				NotifyPropertySet( () => TimeSelectorFrom, value );
				ValidateTimeSettings();
			}
		}

		public DateTime TimeSelectorTo
		{
			get { return NotifyPropertyGet( () => TimeSelectorTo ); }
			set
			{
				NotifyPropertySet( () => TimeSelectorTo, value );
				ValidateTimeSettings();
			}
		}

		public bool IsTimeSelectorToActive
		{
			get { return NotifyPropertyGet( () => IsTimeSelectorToActive ); }
			set
			{
				NotifyPropertySet( () => IsTimeSelectorToActive, value );
				ValidateTimeSettings();
			}
		}

		public bool IsTimeSelectorFromActive
		{
			get { return NotifyPropertyGet( () => IsTimeSelectorFromActive ); }
			set
			{
				NotifyPropertySet( () => IsTimeSelectorFromActive, value );
				ValidateTimeSettings();
			}
		}

		public bool AreTimesValid
		{
			get { return NotifyPropertyGet( () => AreTimesValid ); }
			set { NotifyPropertySet( () => AreTimesValid, value ); }
		}

		#endregion

		#region Public methods

		public TimeIntervalSelectorVm()
		{
			TimeSelectorFrom = new DateTime();
			TimeSelectorTo = new DateTime();
		}

		/// <summary>
		/// A bound counts as active only when its value differs from default(DateTime). The setters
		/// run validation while the flags are still off.
		/// </summary>
		public TimeIntervalSelectorVm( DateTime timeSelectorFrom, DateTime timeSelectorTo )
		{
			TimeSelectorFrom = timeSelectorFrom;
			TimeSelectorTo = timeSelectorTo;

			if( !timeSelectorFrom.Equals( new DateTime() ) )
			{
				IsTimeSelectorFromActive = true;
			}

			if( !timeSelectorTo.Equals( new DateTime() ) )
			{
				IsTimeSelectorToActive = true;
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Only the time of day is compared, and the check is strict: 08:00 to 17:00 is valid, but
		/// 08:00 to 08:00 and 22:00 to 06:00 are not. With either bound inactive, the pair is
		/// always valid.
		/// </summary>
		private void ValidateTimeSettings()
		{
			if( IsTimeSelectorFromActive && IsTimeSelectorToActive )
			{
                AreTimesValid = TimeSelectorFrom.TimeOfDay < TimeSelectorTo.TimeOfDay;
            }
			else
			{
				AreTimesValid = true;
			}
            TimeSettingsChanged?.Invoke();
		}

		#endregion
	}
}

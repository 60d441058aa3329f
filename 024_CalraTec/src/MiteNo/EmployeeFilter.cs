using System;

namespace MiteNo
{
	internal class EmployeeFilter : MessageFilter
	{
		private readonly EmployeeFilterSettings _filterSettings;

		public EmployeeFilter(EmployeeFilterSettings filterSettings)
		{
			_filterSettings = filterSettings;
		}

		public bool VerifyMessage(LogMessage message)
		{
			if (_filterSettings.AllowAll)
				return true;

			// Group membership is checked before the employee; either match passes. A missing
			// or malformed group id skips the group check; Guid.Parse throws on a null or malformed employee id.
			Guid empGroupId;
			if (Guid.TryParse(message.EmployeeGroupId, out empGroupId) && _filterSettings.AllowedGroups.Contains(empGroupId))
				return true;

			Guid employeeId = Guid.Parse(message.EmployeeID);
			if (_filterSettings.AllowedEmployees.Contains(employeeId))
				return true;

			return false;
		}
	}
}

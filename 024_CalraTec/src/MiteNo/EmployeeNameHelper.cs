using System.Linq;

namespace MiteNo
{
    /// <summary>An employee's full name: the parts of the name given, in their order, those that are not empty.</summary>
    internal static class EmployeeNameHelper
    {
        public static string GetEmployeeFullName(params string[] nameParts)
        {
            return string.Join(" ", nameParts.Where(part => !string.IsNullOrWhiteSpace(part)).Select(part => part.Trim()));
        }
    }
}

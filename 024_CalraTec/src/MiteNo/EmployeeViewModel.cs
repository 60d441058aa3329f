/*
 * Pairs an employee record with a selection flag; Name is rebuilt from the name parts on every
 * read.
 */
using CalraTec;

namespace MiteNo
{
    internal class EmployeeViewModel
    {
        public bool IsSelected { get; set; }

        public string Name => EmployeeNameHelper.GetEmployeeFullName(Employee.FirstName, Employee.SecondName, Employee.LastName);

        public AcsEmployeeSlim Employee { get; set; }
    }
}

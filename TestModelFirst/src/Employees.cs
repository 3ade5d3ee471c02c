/*
 * Adds an employee category to the shared person base; unset, it reads Hourly.
 */
namespace TestModelFirst
{
    public class Employees : People
    {
        public Employees()
        {
        }
    
        public EmployeeTypeEnum EmployeeType { get; set; }
    }
}

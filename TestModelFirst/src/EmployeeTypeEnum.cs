/*
 * Names two employee categories, pinned to explicit integers zero and one.
 */
namespace TestModelFirst
{
    public enum EmployeeTypeEnum
    {
        Hourly = 0,
        Salaried = 1
    }
}

namespace TestModelFirst
{
    using System.Data.Entity;
}

namespace TestModelFirst
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
}

/*
 * Plain data holder with settable properties for one row: id, customer name, purchase date, amount
 * and customer id.
 */
using System;

namespace TestModelFirst
{
    public class MultipleResultSet_Result
    {
        public int Id { get; set; }
        public string CustomerName { get; set; }
        public DateTime PurchaseDate { get; set; }
        public decimal Amount { get; set; }
        public int CustomersId { get; set; }
    }
}

/*
 * Extends the person base with a decimal discount that construction sets to 0.15.
 */
namespace TestModelFirst
{
    public class Managers : People
    {
        public Managers()
        {
            this.Discount = 0.15m;
        }
    
        public decimal Discount { get; set; }
    }
}

/*
 * Abstract base giving employees and managers an id, a name and a purchase collection.
 */
namespace TestModelFirst
{
    using System.Collections.Generic;

    public abstract class People
    {
        public People()
        {
            // Starts the collection empty rather than null.
            this.Purchases = new HashSet<Purchases>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<Purchases> Purchases { get; set; }
    }
}

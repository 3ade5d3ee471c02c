/*
 * Names three customer categories, pinned to explicit integers zero through two.
 */
namespace TestModelFirst
{
    public enum CustomerTypeEnum
    {
        Standard = 0,
        Discount = 1,
        HighDiscount = 2
    }
}

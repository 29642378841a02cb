/*
 * Enum with explicit values 1 and 2, so default zero matches no member.
 */
namespace Hisaab.Business.Entities
{
    public enum TransactionTypes
    {
        Expanse = 1,
        Income = 2
    }
}

/*
 * Plain id-and-name record, separate from the TransactionTypes enum with explicit values.
 */
namespace Hisaab.Business.Entities
{
    public class TransactionType
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}

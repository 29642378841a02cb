/*
 * Plain id-and-name record with settable properties and no logic.
 */
namespace Hisaab.Business.Entities
{
    public class AccountType
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}

/*
 * Plain record holding an integer user id and a name.
 */
namespace Hisaab.Business.Entities
{
    public class User
    {
        public int UserId { get; set; }
        public string Name { get; set; }
    }
}

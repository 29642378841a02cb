/*
 * Plain record linked to a user only by an integer UserId.
 */
namespace Hisaab.Business.Entities
{
    public class Vehicle
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int UserId { get; set; }
    }
}

using System;

namespace Hisaab.Business.Entities
{
    /// <summary>
    /// A user's label for transactions. Serializable, as backups and transactions carry it.
    /// </summary>
    [Serializable]
    public class Tag
    {
        public int TagId { get; set; }
        public string Name { get; set; }
        public int UserId { get; set; }
    }
}

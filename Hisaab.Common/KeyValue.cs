namespace Hisaab.Common
{
    /// <summary>
    /// A settable key and value pair, so it can be built inside a LINQ to Entities projection.
    /// </summary>
    public class KeyValue<TKey, TValue>
    {
        public TKey Key { get; set; }

        public TValue Value { get; set; }
    }
}

/*
 * Sort direction enum starting at 1, so default zero is no member.
 */
namespace Hisaab
{
    public enum OrderByType
    {
        Ascending = 1,
        Descending = 2
    }
}

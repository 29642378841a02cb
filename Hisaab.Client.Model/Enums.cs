/*
 * Sort options numbered from 1, so default 0 matches no member.
 */
namespace Hisaab.Client.Model
{
    public enum OrderByType
    {
        Ascending = 1,
        Descending = 2,
    }

    public enum SortByType
    {
        Date = 1,
        Amount = 2,
        Type = 3,
    }
}

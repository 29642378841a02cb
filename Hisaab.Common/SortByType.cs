/*
 * Sort key enum valued 1 to 3; an unset value of zero matches none.
 */
using System;

namespace Hisaab
{
    public enum SortByType
    {
        Date = 1,
        Amount = 2,
        Type = 3
    }
}

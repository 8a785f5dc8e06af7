/*
 * Holds internal enums for comparison operators, logical conjunctions and which file time to use.
 */
using System.ComponentModel;

namespace Ionic
{
    internal enum ComparisonOperator
    {
        /// <summary>
        /// Each Description holds the operator's symbol, which reflection can read through
        /// DescriptionAttribute to map a member to its text.
        /// </summary>
        [Description(">")]
        GreaterThan = 0,
        [Description(">=")]
        GreaterThanOrEqualTo = 1,
        [Description("<")]
        LesserThan = 2,
        [Description("<=")]
        LesserThanOrEqualTo = 3,
        [Description("=")]
        EqualTo = 4,
        [Description("!=")]
        NotEqualTo = 5,
    }

    internal enum LogicalConjunction
    {
        /// <summary>
        /// NONE is 0, the value an unset field holds.
        /// </summary>
        NONE = 0,
        AND = 1,
        OR = 2,
        XOR = 3,
    }

    internal enum WhichTime
    {
        atime = 0,
        mtime = 1,
        ctime = 2,
    }
}

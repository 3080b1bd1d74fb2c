/*
 * Event data for an expand request, carrying the logical operator the new group should use. The
 * constructor is private, so only the three shared And, Or and Nor instances exist and are reused
 * whenever expansion is raised.
 */
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    public sealed class ExpandConditionEventArgs : ValueEventArgs<LogicalOperator>
    {
        public static readonly ExpandConditionEventArgs And = new ExpandConditionEventArgs(LogicalOperator.And);
        public static readonly ExpandConditionEventArgs Or = new ExpandConditionEventArgs(LogicalOperator.Or);
        public static readonly ExpandConditionEventArgs Nor = new ExpandConditionEventArgs(LogicalOperator.Nor);

        private ExpandConditionEventArgs(LogicalOperator op)
            : base(op)
        {
        }

        public LogicalOperator Operator
        {
            get { return Value; }
        }
    }
}

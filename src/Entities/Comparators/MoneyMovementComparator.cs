/*
 * Orders money movements by Date for db4o queries; both arguments must be EntityMoneyMovement or
 * the casts throw.
 */
using Db4objects.Db4o.Query;

namespace HomeFinance.Entities.Comparators
{
    class MoneyMovementComparator : IQueryComparator
    {
        public int Compare( object first, object second )
        {
            return ( ( EntityMoneyMovement )first ).Date.CompareTo( ( ( EntityMoneyMovement ) second ).Date );
        }
    }
}

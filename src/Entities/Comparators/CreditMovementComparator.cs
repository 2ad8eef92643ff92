/*
 * Orders credit movements by DateBegin for db4o queries; both arguments must be
 * EntityCreditMovement or the casts throw.
 */
using Db4objects.Db4o.Query;

namespace HomeFinance.Entities.Comparators
{
    class CreditMovementComparator : IQueryComparator
    {
        public int Compare(object first, object second)
        {
            return ( ( EntityCreditMovement )first ).DateBegin.CompareTo( ( ( EntityCreditMovement ) second ).DateBegin );
        }
    }
}

/*
 * Picks the db4o query comparator for an entity type, so money movements and credit movements are
 * ordered by date.
 */
using System;
using Db4objects.Db4o.Query;

namespace HomeFinance.Entities.Comparators
{
    static class ComparatorFactory
    {
        public static IQueryComparator GetComparator( Type type )
        {
            if ( type == typeof( EntityMoneyMovement ) )
            {
                return new MoneyMovementComparator();
            }

            if ( type == typeof( EntityCreditMovement ) )
            {
                return new CreditMovementComparator();
            }

            // Any other type gets null, which callers must handle.
            return null;
        }
    }
}

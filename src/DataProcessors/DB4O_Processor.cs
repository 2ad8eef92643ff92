/*
 * Adapts the static Database to the IDataProcessor interface used by the grid editors. Entities
 * implementing ISmartEntity persist themselves through their own Commit methods, which also adjust
 * related balances; any other object is stored or deleted and committed at once. For smart
 * entities, UpdateBegin must run before UpdateCommit so the pre-edit state is captured.
 * GetMoneyMovements is a separate static report query.
 */
using System;
using System.Collections.Generic;
using Db4objects.Db4o.Query;
using HomeFinance.Core;
using HomeFinance.Entities;
using HomeFinance.Entities.Comparators;
using HomeFinance.Interfaces;

namespace HomeFinance.DataProcessors
{
    internal class DB4O_Processor : IDataProcessor
    {
        public void Add(object obj)
        {
            if (obj is ISmartEntity)
            {
                ((ISmartEntity)obj).CommitAdd();
            }
            else
            {
                Database.Store(obj);
                Database.Commit();
            }
        }

        public void UpdateBegin(object obj)
        {
            if (obj is ISmartEntity)
            {
                ((ISmartEntity)obj).MakeSnapshot();
            }
        }

        public void UpdateCommit(object obj)
        {
            if (obj is ISmartEntity)
            {
                ((ISmartEntity)obj).CommitUpdate();
            }
            else
            {
                Database.Store(obj);
                Database.Commit();
            }
        }

        public void Delete(object obj)
        {
            if (obj is ISmartEntity)
            {
                ((ISmartEntity)obj).CommitDelete();
            }
            else
            {
                Database.Delete(obj);
                Database.Commit();
            }
        }

        /// <summary>
        /// Only prms[0] is read, and it is used as a query-by-example template; an empty array
        /// throws IndexOutOfRangeException. Results are sorted only when ComparatorFactory returns
        /// a comparator for the template's type.
        /// </summary>
        public object List(object[] prms)
        {
            object template = prms[0];

            var query = Database.Query();
            query.Constrain(template);

            IQueryComparator comparator = ComparatorFactory.GetComparator(template.GetType());
            if (comparator != null)
                query.SortBy(comparator);

            return query.Execute();
        }

        /// <summary>
        /// A null categories list matches every category, and a null begin or end leaves that side
        /// open. The bounds compare date parts only and are inclusive, so a begin at 18:00 still
        /// admits a movement from 08:00 the same day. Results are copied and sorted ascending by
        /// full Date; List.Sort is unstable, so entries with equal dates may swap.
        /// </summary>
        public static IList<EntityMoneyMovement> GetMoneyMovements(List<EntityCategory> categories,
                                                                   EMoneyDirection direction, DateTime? begin, DateTime? end)
        {
            IList<EntityMoneyMovement> query = Database.Query<EntityMoneyMovement>(
                delegate(EntityMoneyMovement money)
                    {
                        if (money.Direction == direction)
                            if (categories == null || categories.Contains(money.Category))
                                if (begin == null || money.Date.Date >= begin.Value.Date)
                                    if (end == null || money.Date.Date <= end.Value.Date)
                                        return true;
                        return false;
                    });

            List<EntityMoneyMovement> list = new List<EntityMoneyMovement>(query);
            list.Sort(delegate(EntityMoneyMovement m1, EntityMoneyMovement m2) {return m1.Date.CompareTo(m2.Date);});

            return list;
        }
    }
}

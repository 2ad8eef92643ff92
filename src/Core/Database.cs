/*
 * Wraps one process-wide db4o embedded container behind static methods, so the rest of the program
 * can store, delete, query and commit without holding a container reference. Open must run before
 * any other call, because every method forwards to the single static field that only Open assigns.
 */
using System;
using System.Collections.Generic;
using Db4objects.Db4o;
using Db4objects.Db4o.Config;
using Db4objects.Db4o.Query;
using HomeFinance.Entities;
using HomeFinance.Entities.Comparators;

namespace HomeFinance.Core
{
    internal class Database
    {
        /// <summary>
        /// Cascade-on-update makes storing a movement or payment also write changes to objects it
        /// references, such as an account whose balance was just edited. Cascade-on-delete makes
        /// deleting a group also delete what it references.
        /// </summary>
        static IEmbeddedConfiguration ConfigureDatabase()
        {
            IEmbeddedConfiguration configuration = Db4oEmbedded.NewConfiguration();

            configuration.Common.ObjectClass(typeof (EntityMoneyMovement)).CascadeOnUpdate(true);
            configuration.Common.ObjectClass(typeof (EntityCreditMovement)).CascadeOnUpdate(true);
            configuration.Common.ObjectClass(typeof (EntityCreditPayment)).CascadeOnUpdate(true);
            configuration.Common.ObjectClass(typeof (EntityGroup)).CascadeOnDelete(true);

            return configuration;
        }
        public static void Open()
        {
            _instance = Db4oEmbedded.OpenFile(ConfigureDatabase(), AppSettings.Instance.GetSetting("DatabaseFilePath", "database.db").ToString());
        }

        public static void Close()
        {
            // Close is retried every 50 ms until it reports success, so this call blocks for as
            // long as Close keeps returning false.
            while (!_instance.Close())
                System.Threading.Thread.Sleep(50);
            _instance.Dispose();
        }

        public static IObjectSet QueryByExample(object template)
        {
            return _instance.QueryByExample(template);
        }

        public static IQuery Query()
        {
            return _instance.Query();
        }

        public static IList<Extent> Query<Extent>(Predicate<Extent> match)
        {
            return _instance.Query(match);
        }

        public static void Store(object obj)
        {
            _instance.Store(obj);
        }

        public static void Delete(object obj)
        {
            _instance.Delete(obj);
        }

        public static void Commit()
        {
            _instance.Commit();
        }

        public static void Rollback()
        {
            _instance.Rollback();
        }

        static IObjectContainer _instance;
    }
}

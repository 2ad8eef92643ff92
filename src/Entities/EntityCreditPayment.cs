/*
 * A payment on a credit that keeps an account balance consistent with itself. Adding it moves
 * Amount into or out of Account according to Direction, updating reverses the recorded old effect
 * and applies the new one, and deleting reverses the effect. The grid attributes describe how its
 * properties appear as columns. Callers must call MakeSnapshot before changing Account or Amount
 * and then call CommitUpdate, since the snapshot is what gets undone.
 */
using System;
using Db4objects.Db4o;
using HomeFinance.Controls.Grids;
using HomeFinance.Core;
using HomeFinance.Interfaces;

namespace HomeFinance.Entities
{
    internal class EntityCreditPayment : ISmartEntity
    {
        readonly Guid? _id = null;

        public EntityCreditPayment()
        {
        }

        public EntityCreditPayment(EMoneyDirection type)
        {
            Direction = type;
        }

        public EntityCreditPayment(Guid id, EMoneyDirection type)
        {
            Direction = type;
            _id = id;
        }

        /// <summary>
        /// Throws InvalidOperationException on instances built without an id, because _id then
        /// stays null.
        /// </summary>
        public Guid ID
        {
            get { return _id.Value; }
        }

        public Guid CreditID { get; set; }

        public EMoneyDirection Direction { get; private set; }

        [GridColumn("Дата", 0, 40)]
        public DateTime Date { get; set; }

        [GridColumn("Сумма", 0, 40, DevExpress.Utils.FormatType.Numeric, "n2")]
        public decimal Amount { get; set; }

        /// <summary>
        /// The column attribute names GetAccountColumnName as a string, so renaming that method
        /// must be matched here.
        /// </summary>
        [GridColumnEx("GetAccountColumnName", 0, 80)]
        public EntityAccount Account { get; set; }

        public string GetAccountColumnName()
        {
            switch (Direction)
            {
                case EMoneyDirection.Out:
                    return "Списано со счета";
                case EMoneyDirection.In:
                    return "Зачислено на счет";
                default:
                    throw new ArgumentException(string.Format("Неизвестный параметр Direction = {0}", Direction));
            }
        }

        [GridColumn("От имени", 0, 80)]
        public EntityUser User { get; set; }

        [GridColumn("Комментарий", 0, 80)]
        public string Comment { get; set; }
        
        /// <summary>
        /// Calling it again overwrites the previous snapshot. If it is never called, CommitUpdate
        /// dereferences a null account.
        /// </summary>
        public void MakeSnapshot()
        {
            _snapshotAccount = Account;
            _snapshotAmount = Amount;
        }

        /// <summary>
        /// Only this payment is stored; the changed Account balance is written through the
        /// cascade-on-update configured for this class in Database. An unknown Direction throws
        /// before any balance changes.
        /// </summary>
        public void CommitAdd()
        {
            switch (Direction)
            {
                case EMoneyDirection.In:
                    Account.Balance += Amount;
                    break;
                case EMoneyDirection.Out:
                    Account.Balance -= Amount;
                    break;
                default:
                    throw new ArgumentException(string.Format("Неизвестный параметр Direction = {0}", Direction));
            }

            Database.Store(this);
            Database.Commit();
        }

        /// <summary>
        /// Example with Direction In: snapshot account A and amount 100, then Account changed to B
        /// and Amount to 150, leaves A down 100 and B up 150; if the account is unchanged, the net
        /// effect is +50. The old account is stored explicitly because it may no longer be
        /// reachable from this payment through the cascade.
        /// </summary>
        public void CommitUpdate()
        {
            switch (Direction)
            {
                case EMoneyDirection.In:
                    _snapshotAccount.Balance -= _snapshotAmount;
                    Account.Balance += Amount;
                    break;
                case EMoneyDirection.Out:
                    _snapshotAccount.Balance += _snapshotAmount;
                    Account.Balance -= Amount;
                    break;
                default:
                    throw new ArgumentException(string.Format("Неизвестный параметр Direction = {0}", Direction));
            }
            Database.Store(_snapshotAccount);
            Database.Store(this);
            Database.Commit();
        }

        public void CommitDelete()
        {
            switch (Direction)
            {
                case EMoneyDirection.In:
                    Account.Balance -= Amount;
                    break;
                case EMoneyDirection.Out:
                    Account.Balance += Amount;
                    break;
                default:
                    throw new ArgumentException(string.Format("Неизвестный параметр Direction = {0}", Direction));
            }

            // Stored explicitly before deleting, because only updates, not deletes, of this
            // payment cascade.
            Database.Store(Account);
            Database.Delete(this);
            Database.Commit();
        }

        public string GetDetails(EntityCreditMovement credit)
        {
            switch (Direction)
            {
                case EMoneyDirection.In:
                    return string.Format("Платеж по кредиту: должник {0}, дата {1}", credit.Person,
                                         credit.DateBegin.ToShortDateString());
                case EMoneyDirection.Out:
                    return string.Format("Платеж по кредиту: кредитор {0}, дата {1}", credit.Person,
                                         credit.DateBegin.ToShortDateString());
                default:
                    throw new ArgumentException(string.Format("Неизвестный параметр Direction = {0}", Direction));
            }
        }

        /// <summary>
        /// Transient, so the snapshot lives only in memory and is not persisted with the payment.
        /// </summary>
        [Transient()]
        EntityAccount _snapshotAccount;

        [Transient()]
        decimal _snapshotAmount;
    }
}

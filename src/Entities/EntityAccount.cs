/*
 * Holds an account's name and balance, which are shown as grid columns, and stores itself through
 * Database as an ISmartEntity. Adding and updating both store the object and commit at once.
 * Deleting first removes the money movements, credit movements, credit payments and transfers that
 * point at the account. The parameterless constructor leaves the ID empty, so ID can only be read
 * on accounts built with a Guid.
 */
using System;
using System.Linq;
using DevExpress.Utils;
using HomeFinance.Controls.Grids;
using HomeFinance.Core;
using HomeFinance.Interfaces;

namespace HomeFinance.Entities
{
    class EntityAccount : ISmartEntity
    {
        /// <summary>
        /// Null when the account was created without a Guid.
        /// </summary>
        private readonly Guid? _id;

        public EntityAccount()
        {
            _id = null;
        }

        public EntityAccount( Guid id )
        {
            _id = id;
        }

        #region Properties
        
        public Guid ID
		{
			// Reading Value throws InvalidOperationException if the account was built with the
			// parameterless constructor.
			get { return _id.Value; }
		}

        [GridColumn( "Название", 0, 80 )]
        public string Name { get; set; }

        [GridColumn( "Баланс", 1, 30, FormatType.Numeric, "n2" )]
        public decimal Balance { get; set; }

        #endregion

        #region Override Members
        
        /// <summary>
        ///     Название счета
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #endregion

        #region ISmartEntity Members

        public void MakeSnapshot()
        {
        }

        public void CommitAdd()
        {
            Database.Store( this );
            Database.Commit();
        }

        public void CommitUpdate()
        {
            Database.Store( this );
            Database.Commit();
        }

        /// <summary>
        /// Removes money movements, credit movements, loan payments and transfers that reference
        /// this account before the account itself, and commits once at the end so all deletions
        /// land together.
        /// </summary>
        public void CommitDelete()
        {
            //Удаляем связанные записи
            var movements =
                Database.Query<EntityMoneyMovement>(
                    money => money.Account.ID == ID );

            foreach ( var movement in movements )
            {
                Database.Delete( movement );
            }
            
            // Credits without an account are skipped by the null check, and the list is gathered
            // before payments because the payment query matches payments against it by CreditID.
            var credits =
                Database.Query<EntityCreditMovement>(
                    credit => credit.Account != null && credit.Account.ID == ID );

            // A payment goes with its account, and with its loan, as when the loan is deleted.
            var payments =
                Database.Query<EntityCreditPayment>(
                    payment => payment.Account.ID == ID || credits.Any( credit => credit.ID == payment.CreditID ) );

            foreach ( var payment in payments )
            {
                Database.Delete( payment );
            }

            // Credits are deleted only after the payments that refer to them.
            foreach ( var credit in credits )
            {
                Database.Delete( credit );
            }
            
            // A transfer goes if this account is on either side, e.g. a transfer from this account
            // to another is deleted even though the other account stays.
            var transfers =
                Database.Query<EntityAccountTransfer>(
                    transfer => transfer.SourceAccount.ID == ID || transfer.DestinationAccount.ID == ID );

            foreach ( var transfer in transfers )
            {
                Database.Delete( transfer );
            }

            Database.Delete( this );
            Database.Commit();
        }

        #endregion
    }
}

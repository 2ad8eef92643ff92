using System;
using HomeFinance.Interfaces;
using HomeFinance.Controls.Grids;
using HomeFinance.Core;
using DevExpress.Utils;
using d4o = Db4objects.Db4o;

namespace HomeFinance.Entities
{
    /// <summary>
    /// ДВИЖЕНИЕ ДЕНЕЖНЫХ СРЕДСТВ
    /// </summary>
    internal class EntityMoneyMovement : ISmartEntity
    {
        #region Поля

        /// <summary>
        /// Уникальный идентификатор
        /// </summary>
        private readonly Nullable<Guid> _id;

        /// <summary>
        /// При изменении операции - старый аккаунт, над которым производилась операция (он может отличаться от Account)
        /// </summary>
        [d4o.Transient ()]
        private EntityAccount _snapshotAccount;

        /// <summary>
        /// При изменении операции - старая сумма операции (она может отличаться от Amount)
        /// </summary>
        [d4o.Transient()]
        private decimal _snapshotAmount;

        #endregion

        #region Свойства и конструктор

        /// <summary>
        /// Идентификатор
        /// </summary>
        public Guid ID
        {
            // Throws InvalidOperationException when the entity was built by a constructor that
            // leaves the id null; only the (Guid, direction) constructor sets it.
            get { return _id.Value; }            
        }

        /// <summary>
        /// Leaves Direction at the enum's default value, so the direction-based switches throw
        /// unless that value is In or Out.
        /// </summary>
        public EntityMoneyMovement()
        {
            _id = null;
        }

        public EntityMoneyMovement(EMoneyDirection type)
        {
            _id = null;
            Direction = type;
        }

        public EntityMoneyMovement(Guid id, EMoneyDirection type)
        {
            Direction = type;            
            _id = id;
        }

        /// <summary>
        /// Тип операции (доход / расход)
        /// </summary>
        public EMoneyDirection Direction { get; private set; }

        /// <summary>
        /// Дата
        /// </summary>
        [GridColumn("Дата", 0, 40)]
        public DateTime Date { get; set; }                

        /// <summary>
        /// Год и месяц текстом
        /// </summary>
        public string YearAndMonthCaption
        {
            get
            {
                // Uses the current culture's month name, so the caption text depends on the
                // machine's locale.
                return Date.ToString("yyyy MMMM");
            }
        }

        /// <summary>
        /// Код года и месяца (например, 201208)
        /// </summary>
        public string YearAndMonthCode
        {
            get
            {
                // Six digits with no separator sort chronologically as text, for example March
                // 2024 gives "202403".
                return Date.ToString("yyyyMM");
            }
        }

        /// <summary>
        /// Категория, по которой проведена операция
        /// </summary>
        public EntityCategory Category { get; set; }

        /// <summary>
        /// Накладка, чтобы не было обращения к полю Category в EntityMoneyMovement, 
        /// которое отсутстует в EntityPlannedMovement
        /// </summary>        
        [GridColumnEx("GetCategoryColumnName", 0, 80)]
        public string CategoryFullName
        {
            get
            {
                // Throws if Category is null, so the grid needs every entry to have a category.
                return Category.GetFullName();
            }
        }
        /// <summary>
        /// Получает на основе перечисления название колонки с категорией
        /// </summary>
        public string GetCategoryColumnName()
        {
            // Named by the GridColumnEx attribute on CategoryFullName, so the column caption
            // follows the entry's direction.
            switch (Direction)
            {
                case EMoneyDirection.In:                                        
                    return "Категория дохода";                    
                case EMoneyDirection.Out:                                        
                    return "Категория расхода";                    
                default:
                    throw new ArgumentException(String.Format("Неизвестный параметр Direction = {0}", Direction));
            }
        }

        /// <summary>
        /// Сумма операции
        /// </summary>
        [GridColumn("Сумма", 0, 40, FormatType.Numeric, "n2")]
        public decimal Amount { get; set; }

        /// <summary>
        /// Счет
        /// </summary>
        [GridColumnEx("GetAccountColumnName", 0, 60)]
        public EntityAccount Account { get; set; }
        /// <summary>
        /// Получает на основе перечисления название колонки со счетом
        /// </summary>
        public string GetAccountColumnName()
        {
            // Named by the GridColumnEx attribute on Account to choose the caption for the account
            // column.
            switch (Direction)
            {
                case EMoneyDirection.In:
                    return "Зачислено на счет";
                case EMoneyDirection.Out:
                    return "Списано со счета";
                default:
                    throw new ArgumentException(String.Format("Неизвестный параметр Direction = {0}", Direction));
            }
        }

        /// <summary>
        /// От имени кого введена операция
        /// </summary>
        [GridColumn("От имени", 0, 80)]
        public EntityUser User { get; set; }

        /// <summary>
        /// Комментарий
        /// </summary>
        [GridColumn("Комментарий", 0, 80)]
        public string Comment { get; set; }

        #endregion

        #region Вспомогательные методы

        /// <summary>
        /// Возвращает имя категории в зависимости от направления, для вывода детализации операции
        /// </summary>
        public string GetDetails()
        {
            switch (Direction)
            {
                case EMoneyDirection.In:
                    return String.Format("Доход по категории {0}", this.Category.GetFullName());                    
                case EMoneyDirection.Out:
                    return String.Format("Расход по категории {0}", this.Category.GetFullName());
                default:
                    throw new ArgumentException(String.Format("Неизвестный параметр Direction = {0}", Direction));
            }
        }

        /// <summary>
        /// Перед редактированием операции запоминаем старый счет и сумму, чтобы потом удалить операцию из старого счета
        /// (потому что операция может как перейти на другой счет, так и остаться в том же)
        /// </summary>
        public void MakeSnapshot()
        {
            _snapshotAccount = this.Account;
            _snapshotAmount = this.Amount;            
        }

        /// <summary>
        /// Правим остаток по счету в зависимости от направления, сохраняем операцию
        /// </summary>
        public void CommitAdd()
        {
            // Income raises the account balance and expense lowers it. An unknown direction throws
            // before anything is stored.
            switch (this.Direction)
            {
                case EMoneyDirection.In:
                    this.Account.Balance += this.Amount;                    
                    break;
                case EMoneyDirection.Out:
                    this.Account.Balance -= this.Amount;                    
                    break;
                default:
                    throw new ArgumentException(String.Format("Неизвестный параметр Direction = {0}", Direction));                    
            }

            // Store and then Commit. The balance change above is only written to the database with
            // this commit.
            Database.Store(this);
            Database.Commit();
        }

        /// <summary>
        /// Сначала убиарем операцию из предыдущего счета, после этого добавляем ее в новый счет, который 
        /// мог остаться тем же самым
        /// </summary>        
        public void CommitUpdate()
        {
            // MakeSnapshot must run before Account or Amount are edited. Otherwise the snapshot
            // account is null and the first balance line throws, or stale snapshot values are
            // reversed.
            switch (Direction)
            {
                case EMoneyDirection.In:
                        // For an income entry the old amount is first taken back out of the old
                        // account, then the new amount is added to the current one. When both are
                        // the same account, 100 changed to 150 nets to +50.
                        _snapshotAccount.Balance -= _snapshotAmount;
                        this.Account.Balance += this.Amount;                        
                    break;
                case EMoneyDirection.Out:
                        // For an expense entry the old amount is given back to the old account
                        // before the new amount is taken out, so moving 30 from account A to
                        // account B gives A +30 and B -30.
                        _snapshotAccount.Balance += _snapshotAmount;
                        this.Account.Balance -= this.Amount;                        
                    break;
                default:
                    throw new ArgumentException(String.Format("Неизвестный параметр Direction = {0}", Direction));                    
            }

            // The old account is stored explicitly because it may no longer be referenced by this
            // entry once the entry moves to another account.
            Database.Store(_snapshotAccount);
            Database.Store(this);
            Database.Commit();
        }

        /// <summary>
        /// Перед удалением операции убираем ее сумму из соответствующего счета
        /// </summary>
        public void CommitDelete()
        {
            // The reversal mirrors CommitAdd. Income is subtracted and expense is added back,
            // which returns the balance to its value before the entry was added.
            switch (this.Direction)
            {
                case EMoneyDirection.In:
                    this.Account.Balance -= this.Amount;
                    break;
                case EMoneyDirection.Out:
                    this.Account.Balance += this.Amount;
                    break;
                default:
                    throw new ArgumentException(String.Format("Неизвестный параметр Direction = {0}", Direction));
            }

            // The account is stored before the entry is deleted so that the reversed balance is
            // still saved once the entry is gone.
            Database.Store(this.Account);            
            Database.Delete(this);
            Database.Commit();            
        }
 
        #endregion
    }
}

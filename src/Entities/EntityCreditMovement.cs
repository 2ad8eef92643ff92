/*
 * A loan given or received; Direction sets the sign of its effect on the account balance and the
 * captions of several grid columns. MakeSnapshot must run before an edit so that CommitUpdate can
 * undo the old account and amount and then apply the new ones. CommitAdd applies the amount and
 * stores the object. CommitDelete reverses the amount, deletes the matching payments, and then
 * deletes the object. The paid total comes from querying payments and is cached for AmountLeft and
 * Status.
 */
using System;
using System.Collections.Generic;
using Db4objects.Db4o;
using DevExpress.Utils;
using HomeFinance.Controls.Grids;
using HomeFinance.Core;
using HomeFinance.Interfaces;

namespace HomeFinance.Entities
{
	internal class EntityCreditMovement : ISmartEntity
	{
		#region Переменные и свойства, необходимые для работы с Db4o

		/// <summary>
		/// Stays null unless the Guid constructor is used; ID and the payment lookups need it.
		/// </summary>
		private readonly Guid? _id;

		/// <summary>
		/// Выплаченная сумма
		/// </summary>
		[Transient]
		private decimal _amountPaid;

		/// <summary>
		/// Transient fields are not stored; these hold the account and amount as they were before
		/// an edit, so CommitUpdate can undo them.
		/// </summary>
		[Transient]
		private EntityAccount _snapshotAccount;

		[Transient]
		private decimal _snapshotAmount;

		#endregion

		#region Конструкторы класса

		/// <summary>
		/// Конструктор
		/// </summary>
		public EntityCreditMovement()
		{
			// Direction keeps its default None, and its setter is private, so GetDetails,
			// GetDateBeginColumnName and the Commit methods throw for such an instance.
			_id = null;
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="type"></param>
		public EntityCreditMovement(EMoneyDirection type)
		{
			_id = null;
			Direction = type;
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="id">PK</param>
		/// <param name="type">Направление движения денежных средств</param>
		public EntityCreditMovement(Guid id, EMoneyDirection type)
		{
			Direction = type;
			_id = id;
		}

		#endregion

		#region Свойства класса - поля в БД

		/// <summary>
		/// PK
		/// </summary>
		public Guid ID
		{
			get
			{
				// Reading Value on a null id throws InvalidOperationException.
				return _id.Value;
			}
		}

		/// <summary>
		/// Направление движения денежных средств
		/// </summary>
		public EMoneyDirection Direction { get; private set; }

		/// <summary>
		/// Дата начала действия перемещения денежных средств
		/// </summary>
		[GridColumnEx("GetDateBeginColumnName", 0, 60)]
		public DateTime DateBegin { get; set; }

		public string GetDateBeginColumnName()
		{
			switch (Direction)
			{
				case EMoneyDirection.In:
					return "Дата получения";
				case EMoneyDirection.Out:
					return "Дата выдачи";
				default:
					throw new ArgumentException(string.Format("Неизвестный параметр Direction = {0}", Direction));
			}
		}

		/// <summary>
		/// Сумма кредита
		/// </summary>
		[GridColumn("Сумма", 0, 40, FormatType.Numeric, "n2")]
		public decimal Amount { get; set; }

		[GridColumn("Выплачено", 0, 60, FormatType.Numeric, "n2")]
		public decimal AmountPaid
		{
			get
			{
				// Recomputes the cache on every read by summing the Amount of each stored payment
				// that matches a template carrying this ID; with no payments, the total is 0.
				_amountPaid = 0;
				var template = new EntityCreditPayment {CreditID = ID};
				IObjectSet payments = Database.QueryByExample(template);
				foreach (EntityCreditPayment item in payments)
				{
					_amountPaid += item.Amount;
				}
				return _amountPaid;
			}
		}

		[GridColumn("Осталось", 0, 60, FormatType.Numeric, "n2")]
		public decimal AmountLeft
		{
			get
			{
				// Uses the total cached by the last AmountPaid read, so read AmountPaid first; for
				// example, Amount 1000 with 400 paid gives 600.
				return Amount - _amountPaid;
			}
		}

		[GridColumn("Статус", 0, 40)]
		public string Status
		{
			get
			{
				// Compares against the same cache: 1000 against 400 paid is underpaid, against
				// 1200 it is overpaid, and equal values count as repaid.
				if (Amount > _amountPaid)
					return "недоплата";
				if (_amountPaid > Amount)
					return "переплата";
				return "погашено";
			}
		}

		/// <summary>
		/// Дата возврата кредита
		/// </summary>
		[GridColumn("Дата возврата", 0, 60)]
		public DateTime? DateEnd { get; set; }

		/// <summary>
		/// Счет
		/// </summary>
		[GridColumnEx("GetAccountColumnName", 0, 80)]
		public EntityAccount Account { get; set; }

		public string GetAccountColumnName()
		{
			switch (Direction)
			{
				case EMoneyDirection.In:
					return "Зачислено на счет";
				case EMoneyDirection.Out:
					return "Списано со счета";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Пользователь
		/// </summary>
		[GridColumnEx("GetUserColumnName", 0, 80)]
		public EntityUser User { get; set; }

		/// <summary>
		/// Получение названия колонки Грида "Пользователь"
		/// </summary>
		/// <returns></returns>
		public string GetUserColumnName()
		{
			// The user and person captions swap with Direction: for money in, the user is the
			// debtor; for money out, the user is the creditor.
			switch (Direction)
			{
				case EMoneyDirection.In:
					return "Должник";
				case EMoneyDirection.Out:
					return "Кредитор";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Контрагент
		/// </summary>
		[GridColumnEx("GetPersonColumnName", 0, 80)]
		public EntityUser Person { get; set; }

		/// <summary>
		/// Получение названия колонки Грида "Контрагент"
		/// </summary>
		/// <returns></returns>
		public string GetPersonColumnName()
		{
			switch (Direction)
			{
				case EMoneyDirection.In:
					return "Кредитор";
				case EMoneyDirection.Out:
					return "Должник";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Описание операции
		/// </summary>
		[GridColumn("Комментарий", 0, 120)]
		public string Comment { get; set; }

		#endregion

		#region Методы

		/// <summary>
		/// Получение детальной информации о кредите
		/// </summary>
		/// <returns></returns>
		public string GetDetails()
		{
			switch (Direction)
			{
				case EMoneyDirection.In:
					return string.Format("Получение кредита от {0}", Person);
				case EMoneyDirection.Out:
					return string.Format("Выдача кредита для {0}", Person);
				default:
					throw new ArgumentException(string.Format("Неизвестный параметр Direction = {0}", Direction));
			}
		}

		/// <summary>
		/// Сохранение состояния до изменения объекта
		/// </summary>
		public void MakeSnapshot()
		{
			// Must run before the object is edited, or CommitUpdate reverses stale or default
			// values.
			_snapshotAccount = Account;
			_snapshotAmount = Amount;
		}

		/// <summary>
		/// Подтвреждение добавления
		/// </summary>
		public void CommitAdd()
		{
			switch (Direction)
			{
				case EMoneyDirection.In:
					if (Account != null)
						Account.Balance += Amount;
					break;
				case EMoneyDirection.Out:
					if (Account != null)
						Account.Balance -= Amount;
					break;
				default:
					throw new ArgumentException(string.Format("Неизвестный параметр Direction = {0}", Direction));
			}

			Database.Store(this);
			Database.Commit();
		}

		/// <summary>
		/// Подтверждение обновления
		/// </summary>
		public void CommitUpdate()
		{
			switch (Direction)
			{
				// For money in, an old account A with 100 and a new account B with 150 remove 100
				// from A and add 150 to B; if A and B are the same account, the net change is +50.
				case EMoneyDirection.In:
					//уменьшение баланса старого счета
					if (_snapshotAccount != null)
						_snapshotAccount.Balance -= _snapshotAmount;
					//увеличение баланса нового счета
					if (Account != null)
						Account.Balance += Amount;
					break;
				case EMoneyDirection.Out:
					//увеличение баланса старого счета
					if (_snapshotAccount != null)
						_snapshotAccount.Balance += _snapshotAmount;
					//уменьшение баланса нового счета
					if (Account != null)
						Account.Balance -= Amount;
					break;
				default:
					throw new ArgumentException(string.Format("Неизвестный параметр Direction = {0}", Direction));
			}
			if (_snapshotAccount != null)
				Database.Store(_snapshotAccount);

			Database.Store(this);
			Database.Commit();
		}

		/// <summary>
		/// Удаление
		/// </summary>
		public void CommitDelete()
		{
			switch (Direction)
			{
				case EMoneyDirection.In:
					if (Account != null)
						Account.Balance -= Amount;
					break;
				case EMoneyDirection.Out:
					if (Account != null)
						Account.Balance += Amount;
					break;
				default:
					throw new ArgumentException(string.Format("Неизвестный параметр Direction = {0}", Direction));
			}
			if (Account != null)
				Database.Store(Account);

			// Each payment linked by CreditID goes through its own CommitDelete before this object
			// is deleted, and one Commit covers it all.
			IList<EntityCreditPayment> payments = Database.Query<EntityCreditPayment>(payment => payment.CreditID == ID);
			foreach (EntityCreditPayment item in payments)
			{
				item.CommitDelete();
			}

			Database.Delete(this);
			Database.Commit();
		}

		#endregion
	}
}

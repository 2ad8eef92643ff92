using System;

namespace HomeFinance.Entities
{
	/// <summary>
	/// Класс для работы с переводом денег между счетами
	/// </summary>
	internal class EntityAccountTransfer
	{
		/// <summary>
		/// Дата операции
		/// </summary>
		public DateTime Date { get; set; }

		/// <summary>
		/// Счет-источник
		/// </summary>
		public EntityAccount SourceAccount { get; set; }

		/// <summary>
		/// Счет-приемник
		/// </summary>
		public EntityAccount DestinationAccount { get; set; }

		/// <summary>
		/// Сумма перевода
		/// </summary>
		public decimal Amount { get; set; }

		/// <summary>
		/// Описание операции
		/// </summary>
		public string Comment { get; set; }

		/// <summary>
		/// DestinationAccount must be set, otherwise this throws NullReferenceException.
		/// </summary>
		public string GetOutDetails()
		{
			return string.Format("Перевод средств на счет {0}", DestinationAccount.Name);
		}

		/// <summary>
		/// SourceAccount must be set, otherwise this throws NullReferenceException.
		/// </summary>
		public string GetInDetails()
		{
			return string.Format("Поступление средств со счета {0}", SourceAccount.Name);
		}
	}
}

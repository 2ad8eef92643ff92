/*
 * Fixed Russian texts shown when editor input fails a check: an empty field, a missing account,
 * category, user, creditor or debtor, the same account chosen twice, or an amount not above 0.
 */
namespace HomeFinance.Core
{
	/// <summary>
	/// Структура, содержащая сообщения, выдаваемые при валидации
	/// </summary>
	internal struct ValidationMessages
	{
		public const string FIELD_EMPTY = "Поле не может быть пустым";
		public const string ACCOUNT_EMPTY = "Не выбран счет";
		public const string ACCOUNTS_EQUALS = "Выбраны одинаковые счета";
		public const string CATEGORY_EMPTY = "Не выбрана категория";
		public const string USER_EMPTY = "Не выбран пользователь";
		public const string AMOUNT_ZERO = "Сумма должна быть больше 0";
		public const string CREDITOR_EMPTY = "Не выбран кредитор";
		public const string DEBITOR_EMPTY = "Не выбран должник";
	}
}

using HomeFinance.Interfaces;

namespace HomeFinance.Core
{
	internal enum EFormEntityEditorType
	{
		None,
		View,
		Add,
		Edit
	}

	/// <summary>
	/// None is the default value; the credit code throws or returns blanks for it.
	/// </summary>
	internal enum EMoneyDirection
	{
		None,
		In,
		Out
	}

	/// <summary>
	/// Тип пользователя
	/// </summary>
	internal enum EUserType
	{
		None,
		Creditor,
		Debitor,
		User
	}
}

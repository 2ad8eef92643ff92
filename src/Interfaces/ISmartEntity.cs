namespace HomeFinance.Interfaces
{
	/// <summary>
	/// Интерфейс, предоставлющий методы для выполнения операций в Базе данных.
	/// Вместо сложных манипуляций с объектом выполняются простые, поэтому объект стал "умным"
	/// </summary>
	internal interface ISmartEntity
	{
		/// <summary>
		/// Сохранение состояния до изменения объекта
		/// </summary>
		void MakeSnapshot();

		/// <summary>
		/// Подтвреждение добавления
		/// </summary>
		void CommitAdd();

		/// <summary>
		/// Подтверждение обновления
		/// </summary>
		void CommitUpdate();

		/// <summary>
		/// Подтверждение удаления
		/// </summary>
		void CommitDelete();
	}
}

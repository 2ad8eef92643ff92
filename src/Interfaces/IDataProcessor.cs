namespace HomeFinance.Interfaces
{
	/// <summary>
	/// UpdateBegin must precede UpdateCommit so the pre-change state is captured.
	/// </summary>
	interface IDataProcessor
	{
		/// <summary>
		/// Создание нового объекта
		/// </summary>
		/// <param name="obj"></param>
		void Add(object obj);

		/// <summary>
		/// Метод, обрабатывающий начало изменения объекта
		/// </summary>
		/// <param name="obj"></param>
		void UpdateBegin(object obj);

		/// <summary>
		/// Метод, обрабатывающий окончание изменения объекта
		/// </summary>
		/// <param name="obj"></param>
		void UpdateCommit(object obj);

		/// <summary>
		/// Удаление объекта
		/// </summary>
		/// <param name="obj"></param>
		void Delete(object obj);

		/// <summary>
		/// Получить список объекта
		/// </summary>
		/// <returns></returns>
		object List(object[] prms);
	}
}

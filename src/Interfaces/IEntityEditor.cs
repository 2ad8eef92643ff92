using System;
using System.Windows.Forms;

namespace HomeFinance.Interfaces
{
	/// <summary>
	/// Disposable because it owns a Windows Forms control; Validation should pass before GetEntity
	/// is committed.
	/// </summary>
	internal interface IEntityEditor : IDisposable
	{
		/// <summary>
		/// Получения контрола
		/// </summary>
		/// <returns></returns>
		Control GetControl();

		/// <summary>
		/// Установка режима "Только для чтения"
		/// </summary>
		void SetReadonly();

		/// <summary>
		/// Получение объекта
		/// </summary>
		/// <returns></returns>
		object GetEntity();

		/// <summary>
		/// Установка объекта
		/// </summary>
		/// <param name="entity"></param>
		void SetEntity(object entity);

		/// <summary>
		/// Проверка корректности данных, вводимых пользтвателем
		/// </summary>
		/// <returns></returns>
		bool Validation();

		/// <summary>
		/// Получение пустого объекта
		/// </summary>
		/// <returns></returns>
		object GetTemplateEntity();

		/// <summary>
		/// Инициализация (получение данных для ComboBox'ов)
		/// </summary>
		void Initialize(object[] prms);

		/// <summary>
		/// Returns parameters that, by their type, match what Initialize takes, letting a caller
		/// pass them on.
		/// </summary>
		object[] GetParameters();
	}
}

/*
 * Describes one account operation for grid display: date, amount, direction, account and a details
 * text. GridColumn attributes give each shown property a caption and numeric settings, with Amount
 * also using the "n2" numeric format. Direction itself has no column and is shown through the
 * computed DirectionString.
 */
using System;
using HomeFinance.Controls.Grids;
using HomeFinance.Core;
using DevExpress.Utils;
using d4o = Db4objects.Db4o;

namespace HomeFinance.Entities
{
    /// <summary>
    /// ОПЕРАЦИЯ СО СЧЕТОМ
    /// </summary>
    internal class EntityAccountOperation
    {
        /// <summary>
        /// Дата
        /// </summary>
        [GridColumn("Дата", 1, 40)]
        public DateTime Date { get; set; }

        /// <summary>
        /// Сумма
        /// </summary>
        [GridColumn("Сумма", 2, 40, FormatType.Numeric, "n2")]
        public decimal Amount { get; set; }

        /// <summary>
        /// Направление
        /// </summary>
        public EMoneyDirection Direction { get; set; }

        /// <summary>
        /// Направление
        /// </summary>
        [GridColumn("Тип", 0, 60)]
        public string DirectionString
        {
            get
            {
                // The label is rebuilt from Direction on every read, so it always matches the
                // current value. Only In and Out have labels.
                switch (Direction)
                {
                    case EMoneyDirection.In:
                        return "Поступление";
                    case EMoneyDirection.Out:
                        return "Списание";
                    default:
                        // Any other Direction value, such as an integer cast to EMoneyDirection
                        // outside In and Out, makes the getter throw ArgumentException instead of
                        // returning an empty label.
                        throw new ArgumentException(String.Format("Неизвестный параметр Direction = {0}", Direction));
                }
            }            
        }

        /// <summary>
        /// Счет
        /// </summary>
        [GridColumn("Счет", 3, 80)]
        public EntityAccount Account { get; set; }

        /// <summary>
        /// Детали операции (чтобы видеть плановые и регуляярные)
        /// </summary>
        [GridColumn("Детали", 4, 110)]
        public string Details { get; set; }
    }
}

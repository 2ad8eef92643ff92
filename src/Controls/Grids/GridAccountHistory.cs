/*
 * Builds a date-ordered history for one account by querying each kind of stored record that
 * touches it and turning each into an operation row. SetAccount collects money movements, loans,
 * loan payments and both sides of transfers. It sorts them by date and binds the list to a
 * read-only grid whose columns come from the operation type's attributes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using HomeFinance.Core;
using HomeFinance.Entities;

namespace HomeFinance.Controls.Grids
{
	/// <summary>
	/// Lists every operation on one account by date: its income and expenses, loans, loan payments
	/// and transfers.
	/// </summary>
	internal class GridAccountHistory : UserControl
	{
		private GridControl gridControl;
		private GridView gridView;

		public GridAccountHistory()
		{
			InitializeComponent();
			GridColumnAttribute.CreateColumns(gridView, typeof(EntityAccountOperation), null);
		}

		public bool ShowGroupPanel
		{
			get { return gridView.OptionsView.ShowGroupPanel; }
			set { gridView.OptionsView.ShowGroupPanel = value; }
		}

		public void SetAccount(EntityAccount account)
		{
			var operations = new List<EntityAccountOperation>();
			// The id is copied to a local so that each query predicate compares against a plain
			// Guid.
			Guid id = account.ID;

			foreach (EntityMoneyMovement money in Database.Query<EntityMoneyMovement>(item => item.Account.ID == id))
				operations.Add(CreateOperation(account, money.Date, money.Amount, money.Direction, money.GetDetails()));

			// A loan's account can be null, so it is checked before its ID is read; a loan is
			// dated by its start date.
			foreach (EntityCreditMovement credit in Database.Query<EntityCreditMovement>(item => item.Account != null && item.Account.ID == id))
				operations.Add(CreateOperation(account, credit.DateBegin, credit.Amount, credit.Direction, credit.GetDetails()));

			foreach (EntityCreditPayment payment in Database.Query<EntityCreditPayment>(item => item.Account.ID == id))
			{
				// Each payment's loan is looked up by id so that the row's details can describe
				// that loan.
				Guid creditId = payment.CreditID;
				EntityCreditMovement credit = Database.Query<EntityCreditMovement>(item => item.ID == creditId)[0];
				operations.Add(CreateOperation(account, payment.Date, payment.Amount, payment.Direction, payment.GetDetails(credit)));
			}

			// A transfer out of this account is an outflow and one into it is an inflow, so each
			// side sets its direction here rather than reading it from the record.
			foreach (EntityAccountTransfer transfer in Database.Query<EntityAccountTransfer>(item => item.SourceAccount.ID == id))
				operations.Add(CreateOperation(account, transfer.Date, transfer.Amount, EMoneyDirection.Out, transfer.GetOutDetails()));

			foreach (EntityAccountTransfer transfer in Database.Query<EntityAccountTransfer>(item => item.DestinationAccount.ID == id))
				operations.Add(CreateOperation(account, transfer.Date, transfer.Amount, EMoneyDirection.In, transfer.GetInDetails()));

			// List.Sort is not stable, so rows with equal dates may come out in any order.
			operations.Sort((first, second) => first.Date.CompareTo(second.Date));
			gridControl.DataSource = operations;
		}

		private static EntityAccountOperation CreateOperation(EntityAccount account, DateTime date, decimal amount,
		                                                      EMoneyDirection direction, string details)
		{
			return new EntityAccountOperation
				{
					Account = account,
					Date = date,
					Amount = amount,
					Direction = direction,
					Details = details
				};
		}

		private void InitializeComponent()
		{
			gridControl = new GridControl();
			gridView = new GridView();
			((System.ComponentModel.ISupportInitialize)(gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridView)).BeginInit();
			SuspendLayout();
			gridControl.Dock = DockStyle.Fill;
			gridControl.MainView = gridView;
			gridControl.Name = "gridControl";
			gridControl.TabIndex = 0;
			gridView.Name = "gridView";
			gridView.OptionsBehavior.Editable = false;
			Controls.Add(gridControl);
			Name = "GridAccountHistory";
			((System.ComponentModel.ISupportInitialize)(gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridView)).EndInit();
			ResumeLayout(false);
		}
	}
}

/*
 * Edits the groups and categories of one money direction as a tree. The constructor stores the
 * direction and subscribes to the tree's add, edit and delete events. Each handler opens an entity
 * editor dialog or a confirmation, writes the change through Database with Store followed by
 * Commit, and then rebuilds the tree. BeforeShown must run before any handler, since it sets the
 * name and logo passed to every editor form and does the first fill. BindData queries the groups
 * that match the direction, adds each one with its categories, and keeps the user's selection
 * across the rebuild.
 */
using System.Drawing;
using System.Windows.Forms;
using HomeFinance.Controls;
using HomeFinance.Controls.EntityEditor;
using HomeFinance.Core;
using HomeFinance.Entities;
using HomeFinance.Forms;
using HomeFinance.Interfaces;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace HomeFinance.Modules
{
	internal class ModuleCategories : UserControl, IModule
	{
		#region Controls & members

		private System.ComponentModel.IContainer components;
		private global::HomeFinance.Controls.CategoriesTree grouppedCategoriesTree;
		/// <summary>
		/// Direction that filters which groups BindData loads; it is also handed to the group
		/// editor when a group is added or edited.
		/// </summary>
		private readonly EMoneyDirection _type;

		#endregion

		#region Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.grouppedCategoriesTree = new global::HomeFinance.Controls.CategoriesTree();
			this.SuspendLayout();
			// 
			// grouppedCategoriesTree
			// 
			this.grouppedCategoriesTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grouppedCategoriesTree.IsEditorMode = true;
			this.grouppedCategoriesTree.Location = new System.Drawing.Point(0, 0);
			this.grouppedCategoriesTree.Name = "grouppedCategoriesTree";
			this.grouppedCategoriesTree.Size = new System.Drawing.Size(240, 287);
			this.grouppedCategoriesTree.TabIndex = 0;
			// 
			// ModuleCategories
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grouppedCategoriesTree);
			this.Name = "ModuleCategories";
			this.Size = new System.Drawing.Size(240, 287);
			this.ResumeLayout(false);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Set only by BeforeShown and null before it runs; EntityName and EntityLogo are passed to
		/// every editor form.
		/// </summary>
		protected string EntityName { get; private set; }

		protected Image EntityLogo { get; private set; }

		#endregion

		#region Ctor

		public ModuleCategories(EMoneyDirection type)
		{
			_type = type;
			InitializeComponent();

			grouppedCategoriesTree.AddGroupClicked += grouppedCategoriesTree_AddGroupClicked;
			grouppedCategoriesTree.AddCategoryClicked += grouppedCategoriesTree_AddCategoryClicked;
			grouppedCategoriesTree.EditGroupClicked += grouppedCategoriesTree_EditGroupClicked;
			grouppedCategoriesTree.EditCategoryClicked += grouppedCategoriesTree_EditCategoryClicked;
			grouppedCategoriesTree.DeleteGroupClicked += grouppedCategoriesTree_DeleteGroupClicked;
			grouppedCategoriesTree.DeleteCategoryClicked += grouppedCategoriesTree_DeleteCategoryClicked;
		}

		#endregion

		#region Event handlers

		private void grouppedCategoriesTree_AddGroupClicked()
		{
			using (var frm = new FormEntityEditor<EntityEditorGroup>(EntityName, EntityLogo, _type))
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					Database.Store(frm.Entity);
					Database.Commit();

					BindData();
				}
			}
		}

		private bool grouppedCategoriesTree_AddCategoryClicked(object param)
		{
			// The tree passes the group that will own the new category; an argument of any other
			// type throws on this cast.
			var entityGroup = (EntityGroup)param;
			using (var frm = new FormEntityEditor<EntityEditorCategory>(EntityName, EntityLogo, entityGroup))
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					// The new category is added to the group's collection, and that collection is
					// stored, so the group's list holds the category after Commit.
					entityGroup.Categories.Add(frm.Entity);

					Database.Store(entityGroup.Categories);
					Database.Commit();

					BindData();
				}
			}
			// Returns true whether or not the dialog was accepted; only the delete handlers return
			// false, and only when the user declines.
			return true;
		}

		private bool grouppedCategoriesTree_EditGroupClicked(object param)
		{
			var entityGroup = (EntityGroup)param;
			using (var frm = new FormEntityEditor<EntityEditorGroup>(EntityName, EntityLogo, EFormEntityEditorType.Edit, entityGroup, _type))
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					Database.Store(frm.Entity);
					Database.Commit();

					BindData();
				}
			}
			return true;
		}

		private bool grouppedCategoriesTree_EditCategoryClicked(object param)
		{
			var category = (EntityCategory)param;
			// The owning group is read from the category and passed to the editor together with
			// it.
			var parentGroup = category.Group;

			using (var frm = new FormEntityEditor<EntityEditorCategory>(EntityName, EntityLogo, EFormEntityEditorType.Edit, category, parentGroup))
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					Database.Store(frm.Entity);
					Database.Commit();

					BindData();
				}
			}
			return true;
		}

		private bool grouppedCategoriesTree_DeleteGroupClicked(object param)
		{
			if (WindowHelper.ShowConfirmDialog("Удалить выделенную группу?"))
			{
				// Returns true after the group is deleted and the tree rebuilt, and false when the
				// user declines the confirmation.
				Database.Delete(param);
				Database.Commit();

				BindData();
				return true;
			}
			return false;
		}

		private bool grouppedCategoriesTree_DeleteCategoryClicked(object param)
		{
			if (WindowHelper.ShowConfirmDialog("Удалить выделенную категорию?"))
			{
				var category = (EntityCategory)param;
				var group = category.Group;
				// Removal works on the parent group's collection, which is then stored and
				// committed, mirroring the add path.
				group.Categories.Remove(category);

				Database.Store(group.Categories);
				Database.Commit();

				BindData();
				return true;
			}
			return false;
		}

		#endregion

		#region Implementation of IModule

		public Control GetControl()
		{
			return this;
		}

		public void Construct()
		{
		}

		private void BindData()
		{
			// The selection is saved before ClearItems and restored after ExpandAll, so the
			// rebuild that follows an edit tries to keep the same item selected.
			grouppedCategoriesTree.SaveSelection();

			grouppedCategoriesTree.ClearItems();

			// A new EntityGroup built from the direction serves as the query example, so groups
			// are matched on what that example sets, here the direction.
			var groups = Database.QueryByExample(new EntityGroup(_type));
			foreach (EntityGroup group in groups)
			{
				var treeListNode = grouppedCategoriesTree.AddGroup(group);
				foreach (EntityCategory category in group.Categories)
				{
					grouppedCategoriesTree.AddCategory(treeListNode, category);
				}
			}

			grouppedCategoriesTree.ExpandAll();

			grouppedCategoriesTree.RestoreSelection();
		}

		public void BeforeShown(string moduleName, Image moduleLogo)
		{
			EntityName = moduleName;
			EntityLogo = moduleLogo;

			BindData();
		}

		#endregion
	}
}

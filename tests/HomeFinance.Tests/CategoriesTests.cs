/*
 * Drives the income and expense category modules and compares their trees as lists of FullPath
 * strings such as "Еда\Хлеб". Nodes flattens the tree into each group followed by its categories,
 * and Tree, Node and Select build on it. Add passes the name to AccountsTests.Name through
 * Ui.Answer before clicking the bar item. AddGroupWith and Rename call Select first, because
 * "Категория" and "Редактировать" act on the focused node. The internal helpers are also used by
 * IncomeExpensesTests to set up categories.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeFinance.Forms;
using NUnit.Framework;

namespace HomeFinance.Tests
{
	public class CategoriesTests : UiTest
	{
		/// <summary>
		/// Only two levels are walked: each root is followed by its direct children, so a node
		/// nested deeper would never be listed.
		/// </summary>
		private static IEnumerable<TreeNode> Nodes(TreeView tree) =>
			tree.Nodes.Cast<TreeNode>().SelectMany(g => new[] { g }.Concat(g.Nodes.Cast<TreeNode>()));

		/// <summary>The tree's nodes in order, a category as "Group\Category".</summary>
		internal static List<string> Tree(Control root) => Nodes(Ui.Find<TreeView>(root)).Select(n => n.FullPath).ToList();

		internal static TreeNode Node(TreeView tree, string path)
		{
			// FirstOrDefault gives null for a missing path, and the assertion turns that into a
			// failure naming the path instead of a null reference later on.
			TreeNode node = Nodes(tree).FirstOrDefault(n => n.FullPath == path);
			Assert.That(node, Is.Not.Null, "no node " + path);
			return node;
		}

		/// <summary>Focuses the node as a user's click does.</summary>
		internal static void Select(Control root, string path)
		{
			var tree = Ui.Find<TreeView>(root);
			tree.SelectedNode = Node(tree, path);
		}

		/// <summary>Adds through the "Добавить" drop-down: "Группа", or "Категория" to the focused node's group.</summary>
		internal static void Add(Control module, string item, string name)
		{
			Ui.Answer(form => AccountsTests.Name(form, name));
			Ui.Click(module, item);
		}

		internal static void AddGroupWith(Control module, string group, string category)
		{
			Add(module, "Группа", group);
			Select(module, group);
			Add(module, "Категория", category);
		}

		private static void Rename(Control module, string path, string name)
		{
			Select(module, path);
			Ui.Answer(form =>
				{
					// The dialog must open with the current name, the last path segment:
					// "Продукты\Молоко" must show "Молоко".
					Assert.That(Ui.Find<TextEdit>(form, "textEditName").Text, Is.EqualTo(path.Split('\\').Last()));
					AccountsTests.Name(form, name);
				});
			Ui.Click(module, "Редактировать");
		}

		[Test]
		public void GroupsAndCategoriesAreAddedRenamedDeletedAndKept()
		{
			var module = Ui.Open<Control>(_main, "Категории расходов");
			Add(module, "Группа", "Еда");
			Add(module, "Группа", "Транспорт");
			Select(module, "Еда");
			Add(module, "Категория", "Хлеб");
			// A category is focused here, not its group, yet Молоко still lands under Еда, after
			// Хлеб.
			Select(module, @"Еда\Хлеб");
			Add(module, "Категория", "Молоко");
			Assert.That(Tree(module), Is.EqualTo(new[] { "Еда", @"Еда\Хлеб", @"Еда\Молоко", "Транспорт" }));

			Rename(module, "Еда", "Продукты");
			Rename(module, @"Продукты\Молоко", "Кефир");
			Assert.That(Tree(module), Is.EqualTo(new[] { "Продукты", @"Продукты\Хлеб", @"Продукты\Кефир", "Транспорт" }));

			Select(module, @"Продукты\Хлеб");
			Ui.AnswerBox("Yes", "Удалить выделенную категорию?");
			Ui.Click(module, "Удалить");
			Select(module, "Транспорт");
			Ui.AnswerBox("Yes", "Удалить выделенную группу?");
			Ui.Click(module, "Удалить");
			var kept = new[] { "Продукты", @"Продукты\Кефир" };
			Assert.That(Tree(module), Is.EqualTo(kept));

			// The same tree is expected after Ui.Restart, so adds, renames and deletes must all
			// have been stored, not only shown.
			_main = Ui.Restart(_main);
			Assert.That(Tree(Ui.Open<Control>(_main, "Категории расходов")), Is.EqualTo(kept));
		}

		[Test]
		public void CancelOrNoChangesNothing()
		{
			var module = Ui.Open<Control>(_main, "Категории расходов");
			// With no node focused, the category item is disabled.
			Assert.That(Ui.BarItem(module, "Категория").Enabled, Is.False, "a category needs a focused group");
			Add(module, "Группа", "Еда");

			Select(module, "Еда");
			// The name is changed and then cancelled, and the delete prompt gets No, so neither
			// edit nor delete may change the tree.
			Ui.Answer(form =>
				{
					Ui.Find<TextEdit>(form, "textEditName").Text = "Продукты";
					Ui.Click(Ui.Button(form, "Отмена"));
				});
			Ui.Click(module, "Редактировать");
			Ui.AnswerBox("No", "Удалить выделенную группу?");
			Ui.Click(module, "Удалить");
			Assert.That(Tree(module), Is.EqualTo(new[] { "Еда" }));
		}

		[Test]
		public void IncomeAndExpenseGroupsAreKeptApart()
		{
			// Each module must list only its own groups, even with a group added to the other
			// direction.
			AddGroupWith(Ui.Open<Control>(_main, "Категории доходов"), "Работа", "Зарплата");
			Add(Ui.Open<Control>(_main, "Категории расходов"), "Группа", "Еда");
			Assert.That(Tree(Ui.Open<Control>(_main, "Категории расходов")), Is.EqualTo(new[] { "Еда" }));
			Assert.That(Tree(Ui.Open<Control>(_main, "Категории доходов")), Is.EqualTo(new[] { "Работа", @"Работа\Зарплата" }));
		}
	}
}

/*
 * Walks a control tree and its tool-strip items, setting each Text from the resource string named
 * after the element's Name plus ".Text". Elements with no such entry keep their current text.
 * Controls implementing oggILocalization also get changeCulture called. Controls hosted inside
 * tool strips are walked as controls again, so the recursion passes back and forth between both
 * trees.
 */
using System.Resources;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// UI_Stringsの文字列を現在の言語で返す
	/// </summary>
	internal static class oggResourceManager
	{
		public static string GetString(string name)
		{
			// The lookup uses UI_Strings.Culture, so the returned text follows whatever culture
			// that property holds.
			return UI_Strings.ResourceManager.GetString(name, UI_Strings.Culture);
		}
	}

	/// <summary>
	/// 言語を切り替えたときに、コントロールとメニューの文字をリソースから読み直す
	/// </summary>
	internal static class oggLocalization
	{
		public static void ChangeCulture(Control.ControlCollection controls, ResourceManager rm)
		{
			foreach (Control ctrl in controls)
			{
				changeControlCulture(ctrl, rm);
			}
		}

		public static void ChangeContextMenuStripCulture(ContextMenuStrip menu, ResourceManager rm)
		{
			changeItemsCulture(menu.Items, rm);
		}

		private static void changeControlCulture(Control ctrl, ResourceManager rm)
		{
			string text = rm.GetString(ctrl.Name + ".Text");
			// A null result means there is no entry; a control named "panel1" with no
			// "panel1.Text" resource keeps its text.
			if (text != null)
			{
				ctrl.Text = text;
			}
			if (ctrl is oggILocalization)
			{
				((oggILocalization)ctrl).changeCulture();
			}
			if (ctrl is ToolStrip)
			{
				changeItemsCulture(((ToolStrip)ctrl).Items, rm);
			}
			// Children are handled after the parent, so nested panels and their controls are
			// covered at every depth.
			ChangeCulture(ctrl.Controls, rm);
		}

		private static void changeItemsCulture(ToolStripItemCollection items, ResourceManager rm)
		{
			foreach (ToolStripItem item in items)
			{
				string text = rm.GetString(item.Name + ".Text");
				if (text != null)
				{
					item.Text = text;
				}
				if (item is ToolStripDropDownItem && ((ToolStripDropDownItem)item).HasDropDownItems)
				{
					changeItemsCulture(((ToolStripDropDownItem)item).DropDownItems, rm);
				}
				if (item is ToolStripControlHost)
				{
					// A host's embedded control can itself be a ToolStrip or contain one, which
					// sends the walk back into changeItemsCulture.
					changeControlCulture(((ToolStripControlHost)item).Control, rm);
				}
			}
		}
	}
}

/*
 * A static access point to the main form stored in mainForm, which must be assigned before any
 * member here is used. Progress display runs in the order StartProgressBar, then one
 * ProgressProgressBar per step, then CloseProgressBar. appriseFont pushes the current text format
 * to the toolbar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// 図形やファイル処理からメイン画面へ橋渡しをする
	/// </summary>
	internal static class oggBroker
	{
		public static mainForm mainForm;

		public static void ShowErrorMessage(string caption, Exception ex)
		{
			// 見出しの{0}には例外のメッセージ（ファイル名など）が入る
			MessageBox.Show(ex.Message, caption.Replace("{0}", ex.Message), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		#region ステータスバーの進捗表示

		public static void StartProgressBar(int max, string text)
		{
			mainForm.mainProgressBar.Maximum = max;
			mainForm.mainProgressBar.Value = 0;
			mainForm.progressBarLabel.Text = text;
			// Refresh repaints the status strip at once, so progress appears even while long work
			// keeps the UI thread busy.
			mainForm.mainStatusStrip.Refresh();
		}

		public static void ProgressProgressBar()
		{
			// Increment stops at Maximum, so extra steps beyond max leave the bar full.
			mainForm.mainProgressBar.Increment(1);
			mainForm.mainStatusStrip.Refresh();
		}

		public static void CloseProgressBar(string text)
		{
			mainForm.mainProgressBar.Value = 0;
			mainForm.progressBarLabel.Text = text;
		}

		#endregion

		public static ContextMenuStrip getRichTextContextMenu()
		{
			return mainForm.richTextContextMenuStrip;
		}

		/// <summary>
		/// 編集中の文字の書式をツールバーに知らせる
		/// </summary>
		public static void appriseFont(Font font, Color color, oggHorizontalAlignment align)
		{
			// updateFlag is false while the toolbar is being changed, and the finally block
			// restores it to true even if changeFontTool throws.
			mainForm.updateFlag = false;
			try
			{
				mainForm.changeFontTool(font, color, align);
			}
			finally
			{
				mainForm.updateFlag = true;
			}
		}
	}
}

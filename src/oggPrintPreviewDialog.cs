/*
 * A print preview form that shows a PrintDocument and has two toolbar buttons. The print button
 * closes the dialog with OK so the caller can do the printing. The settings button opens the
 * assigned page setup dialog and redraws the preview if the user accepts. The settings button
 * needs SetupDialog to be assigned first. Document should be set before SetupDialog so the setup
 * dialog receives it.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace pelveRio
{
	public class oggPrintPreviewDialog : System.Windows.Forms.Form
	{
		private oggPageSetupDialog setupDlg;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		public oggPrintPreviewDialog()
		{
			//
			// デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		private void settingsToolStripButton_Click(object sender, EventArgs e)
		{
			// setupDlg has to be assigned through SetupDialog before this button is clicked. The
			// preview is rebuilt only when the setup dialog returns OK.
			if (setupDlg.ShowDialog(this) == DialogResult.OK)
				printPreviewControl.InvalidatePreview();
		}

		private void printToolStripButton_Click(object sender, EventArgs e)
		{
			// Nothing is printed here; the caller sees DialogResult.OK and does the printing.
			this.DialogResult = DialogResult.OK;
			Close();
		}


		public PrintDocument Document
		{
			get
			{
				return printPreviewControl.Document;
			}
			set
			{
				printPreviewControl.Document = value;
			}
		}

		public oggPageSetupDialog SetupDialog
		{
			set
			{
				setupDlg = value;
				// The setup dialog gets the document only if one is already set; setting Document
				// later does not update it.
				if (printPreviewControl.Document != null)
					setupDlg.Document = printPreviewControl.Document;
			}
		}

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(oggPrintPreviewDialog));
			this.printPreviewControl = new System.Windows.Forms.PrintPreviewControl();
			this.previewToolStrip = new System.Windows.Forms.ToolStrip();
			this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.settingsToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.previewToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// printPreviewControl
			// 
			this.printPreviewControl.AccessibleDescription = null;
			this.printPreviewControl.AccessibleName = null;
			resources.ApplyResources(this.printPreviewControl, "printPreviewControl");
			this.printPreviewControl.BackgroundImage = null;
			this.printPreviewControl.Font = null;
			this.printPreviewControl.Name = "printPreviewControl";
			// 
			// previewToolStrip
			// 
			this.previewToolStrip.AccessibleDescription = null;
			this.previewToolStrip.AccessibleName = null;
			resources.ApplyResources(this.previewToolStrip, "previewToolStrip");
			this.previewToolStrip.BackgroundImage = null;
			this.previewToolStrip.Font = null;
			this.previewToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.previewToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolStripButton,
            this.settingsToolStripButton});
			this.previewToolStrip.Name = "previewToolStrip";
			// 
			// printToolStripButton
			// 
			this.printToolStripButton.AccessibleDescription = null;
			this.printToolStripButton.AccessibleName = null;
			resources.ApplyResources(this.printToolStripButton, "printToolStripButton");
			this.printToolStripButton.BackgroundImage = null;
			this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.printToolStripButton.Image = global::pelveRio.Properties.Resources.Print;
			this.printToolStripButton.Name = "printToolStripButton";
			this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
			// 
			// settingsToolStripButton
			// 
			this.settingsToolStripButton.AccessibleDescription = null;
			this.settingsToolStripButton.AccessibleName = null;
			resources.ApplyResources(this.settingsToolStripButton, "settingsToolStripButton");
			this.settingsToolStripButton.BackgroundImage = null;
			this.settingsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.settingsToolStripButton.Image = global::pelveRio.Properties.Resources.PrintSettings;
			this.settingsToolStripButton.Name = "settingsToolStripButton";
			this.settingsToolStripButton.Click += new System.EventHandler(this.settingsToolStripButton_Click);
			// 
			// oggPrintPreviewDialog
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.printPreviewControl);
			this.Controls.Add(this.previewToolStrip);
			this.Font = null;
			this.Icon = null;
			this.MinimizeBox = false;
			this.Name = "oggPrintPreviewDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.previewToolStrip.ResumeLayout(false);
			this.previewToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.Windows.Forms.PrintPreviewControl printPreviewControl;
		private System.Windows.Forms.ToolStrip previewToolStrip;
		private System.Windows.Forms.ToolStripButton printToolStripButton;
		private System.Windows.Forms.ToolStripButton settingsToolStripButton;
		#endregion
	}
}

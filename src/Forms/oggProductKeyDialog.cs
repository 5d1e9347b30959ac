/*
 * A modal key-entry form. OK passes the typed text to the main form's LicenseKey setter and closes
 * with DialogResult.OK only if that setter throws no LicenseException. Cancel or Escape closes
 * with DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// 製品キーを入力するダイアログ。正しいキーのときだけOKで閉じる
	/// </summary>
	internal class oggProductKeyDialog : Form
	{
		private Label keyLabel;
		private TextBox keyTextBox;
		private Button okButton;
		private Button cancelButton;

		public oggProductKeyDialog()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.keyLabel = new Label();
			this.keyTextBox = new TextBox();
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.SuspendLayout();
			// 
			// keyLabel
			// 
			this.keyLabel.AutoSize = true;
			this.keyLabel.Location = new Point(12, 15);
			this.keyLabel.Name = "keyLabel";
			this.keyLabel.Text = oggResourceManager.GetString("ProductKeyLabel");
			// 
			// keyTextBox
			// 
			this.keyTextBox.Location = new Point(12, 35);
			this.keyTextBox.Name = "keyTextBox";
			this.keyTextBox.Size = new Size(320, 20);
			// 
			// okButton
			// 
			this.okButton.Location = new Point(176, 70);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.Click += new EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(257, 70);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.Text = oggResourceManager.GetString("CancelText");
			// 
			// oggProductKeyDialog
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(344, 105);
			this.Controls.Add(this.keyLabel);
			this.Controls.Add(this.keyTextBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "oggProductKeyDialog";
			this.ShowInTaskbar = false;
			this.Text = "SpeechEgg";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// キーをメイン画面に渡して確かめる
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			try
			{
				oggBroker.mainForm.LicenseKey = keyTextBox.Text;
				// Reached only when the setter returned normally; setting DialogResult closes the
				// modal form.
				this.DialogResult = DialogResult.OK;
			}
			catch (LicenseException)
			{
				MessageBox.Show(this, oggResourceManager.GetString("ProductKeyWrongMessage"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}

/*
 * A fixed-size notice form showing the localized trial text; its single OK button closes it with
 * DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// 体験版であることを知らせるダイアログ
	/// </summary>
	internal class oggTrialDialog : Form
	{
		private Label messageLabel;
		private Button okButton;

		public oggTrialDialog()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.messageLabel = new Label();
			this.okButton = new Button();
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			this.messageLabel.Location = new Point(12, 12);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new Size(320, 60);
			this.messageLabel.Text = oggResourceManager.GetString("TrialText");
			// 
			// okButton
			// 
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(257, 80);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(75, 23);
			this.okButton.Text = "OK";
			// 
			// oggTrialDialog
			// 
			this.AcceptButton = this.okButton;
			this.ClientSize = new Size(344, 115);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "oggTrialDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "SpeechEgg " + oggResourceManager.GetString("TrialCapture");
			this.ResumeLayout(false);
		}
	}
}

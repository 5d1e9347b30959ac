/*
 * A dialog that edits a PrintDocument's default page settings. On load, it lists the printer's
 * paper sizes, selects the one matching the current paper, and fills in the orientation and the
 * four margin boxes. OK writes these values back, while Cancel leaves the document untouched.
 * Document must be set before the form loads.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// 印刷するドキュメントの用紙、向き、余白を設定するダイアログ
	/// </summary>
	public class oggPageSetupDialog : Form
	{
		private PrintDocument document;

		private Label paperLabel;
		private ComboBox paperComboBox;
		private RadioButton portraitRadioButton;
		private RadioButton landscapeRadioButton;
		private Label marginsLabel;
		private NumericUpDown[] marginUpDowns;
		private Button okButton;
		private Button cancelButton;

		public oggPageSetupDialog()
		{
			InitializeComponent();
			ChangeCulture();
		}

		private void InitializeComponent()
		{
			this.paperLabel = new Label();
			this.paperComboBox = new ComboBox();
			this.portraitRadioButton = new RadioButton();
			this.landscapeRadioButton = new RadioButton();
			this.marginsLabel = new Label();
			this.marginUpDowns = new NumericUpDown[4];
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.SuspendLayout();
			// 
			// paperLabel, paperComboBox
			// 
			this.paperLabel.AutoSize = true;
			this.paperLabel.Location = new Point(12, 15);
			this.paperComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.paperComboBox.DisplayMember = "PaperName";
			this.paperComboBox.Location = new Point(100, 12);
			this.paperComboBox.Size = new Size(232, 21);
			// 
			// portraitRadioButton, landscapeRadioButton
			// 
			this.portraitRadioButton.AutoSize = true;
			this.portraitRadioButton.Location = new Point(100, 45);
			this.landscapeRadioButton.AutoSize = true;
			this.landscapeRadioButton.Location = new Point(200, 45);
			// 
			// marginsLabel, marginUpDowns（左、右、上、下）
			// 
			this.marginsLabel.AutoSize = true;
			this.marginsLabel.Location = new Point(12, 78);
			for (int i = 0; i < marginUpDowns.Length; i++)
			{
				this.marginUpDowns[i] = new NumericUpDown();
				this.marginUpDowns[i].Location = new Point(12 + 82 * i, 98);
				this.marginUpDowns[i].Maximum = 1000;
				this.marginUpDowns[i].Size = new Size(74, 20);
				this.Controls.Add(this.marginUpDowns[i]);
			}
			// 
			// okButton, cancelButton
			// 
			this.okButton.Location = new Point(176, 135);
			this.okButton.Size = new Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.Click += new EventHandler(this.okButton_Click);
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(257, 135);
			this.cancelButton.Size = new Size(75, 23);
			// 
			// oggPageSetupDialog
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(344, 170);
			this.Controls.Add(this.paperLabel);
			this.Controls.Add(this.paperComboBox);
			this.Controls.Add(this.portraitRadioButton);
			this.Controls.Add(this.landscapeRadioButton);
			this.Controls.Add(this.marginsLabel);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "oggPageSetupDialog";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// 表示する文字を今の言語にする
		/// </summary>
		public void ChangeCulture()
		{
			this.Text = oggResourceManager.GetString("PageSetupTitle");
			this.paperLabel.Text = oggResourceManager.GetString("PaperLabel");
			this.portraitRadioButton.Text = oggResourceManager.GetString("PortraitLabel");
			this.landscapeRadioButton.Text = oggResourceManager.GetString("LandscapeLabel");
			this.marginsLabel.Text = oggResourceManager.GetString("MarginsLabel");
			this.cancelButton.Text = oggResourceManager.GetString("CancelText");
		}

		/// <summary>
		/// ドキュメントの今の設定を表示する
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			PageSettings settings = document.DefaultPageSettings;
			paperComboBox.Items.Clear();
			foreach (PaperSize size in document.PrinterSettings.PaperSizes)
			{
				paperComboBox.Items.Add(size);
				// Matched by name, because the settings' PaperSize need not be the same object as
				// the list entries. With several matches the last one wins; with none, nothing is
				// selected.
				if (size.PaperName == settings.PaperSize.PaperName)
				{
					paperComboBox.SelectedItem = size;
				}
			}
			portraitRadioButton.Checked = !settings.Landscape;
			landscapeRadioButton.Checked = settings.Landscape;
			// Same order as the boxes: left, right, top, bottom.
			int[] margins = { settings.Margins.Left, settings.Margins.Right, settings.Margins.Top, settings.Margins.Bottom };
			for (int i = 0; i < marginUpDowns.Length; i++)
			{
				marginUpDowns[i].Value = margins[i];
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			PageSettings settings = document.DefaultPageSettings;
			// With no selection, the current paper size is kept.
			if (paperComboBox.SelectedItem != null)
			{
				settings.PaperSize = (PaperSize)paperComboBox.SelectedItem;
			}
			settings.Landscape = landscapeRadioButton.Checked;
			settings.Margins = new Margins((int)marginUpDowns[0].Value, (int)marginUpDowns[1].Value,
				(int)marginUpDowns[2].Value, (int)marginUpDowns[3].Value);
			// Closes the modal dialog. The OK button has no DialogResult of its own, so the
			// settings are written before the dialog closes.
			this.DialogResult = DialogResult.OK;
		}

		public PrintDocument Document
		{
			get { return document; }
			set { document = value; }
		}
	}
}

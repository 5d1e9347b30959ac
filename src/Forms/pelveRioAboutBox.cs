using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using pelveRio.Properties;


namespace pelveRio
{
	/// <summary>
	/// アプリケーション情報を表示するフォームクラス
	/// </summary>
	internal class pelveRioAboutBox : Form
	{
		#region フォーム要素宣言

		// フォーム基底部
		Panel textPanel;
		Label labelProductName;
		Label labelVersion;
		Label labelCopyright;
		Button okButton;
		PictureBox logoPictureBox;

		// コンポーネント
		private System.ComponentModel.IContainer components;
		#endregion

		#region オブジェクトの初期化

		/// <summary>
		/// オブジェクトのリソースを破棄
		/// </summary>
		protected override void Dispose(bool disposing)
		{	
			// Owned components are released only on an explicit Dispose, not when called with
			// disposing false.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer 用メソッド
		/// </summary>
		private void InitializeComponent()
		{
			// コンポーネントの宣言
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pelveRioAboutBox));
			this.labelProductName = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.labelCopyright = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.textPanel = new System.Windows.Forms.Panel();
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			this.textPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// labelProductName
			// 
			this.labelProductName.AccessibleDescription = null;
			this.labelProductName.AccessibleName = null;
			resources.ApplyResources(this.labelProductName, "labelProductName");
			this.labelProductName.BackColor = System.Drawing.Color.Transparent;
			this.labelProductName.Name = "labelProductName";
			// 
			// labelVersion
			// 
			this.labelVersion.AccessibleDescription = null;
			this.labelVersion.AccessibleName = null;
			resources.ApplyResources(this.labelVersion, "labelVersion");
			this.labelVersion.BackColor = System.Drawing.Color.Transparent;
			this.labelVersion.Name = "labelVersion";
			// 
			// labelCopyright
			// 
			this.labelCopyright.AccessibleDescription = null;
			this.labelCopyright.AccessibleName = null;
			resources.ApplyResources(this.labelCopyright, "labelCopyright");
			this.labelCopyright.BackColor = System.Drawing.Color.Transparent;
			this.labelCopyright.MaximumSize = new System.Drawing.Size(0, 16);
			this.labelCopyright.Name = "labelCopyright";
			// 
			// okButton
			// 
			this.okButton.AccessibleDescription = null;
			this.okButton.AccessibleName = null;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.BackgroundImage = null;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.okButton.Font = null;
			this.okButton.Name = "okButton";
			// 
			// textPanel
			// 
			this.textPanel.AccessibleDescription = null;
			this.textPanel.AccessibleName = null;
			resources.ApplyResources(this.textPanel, "textPanel");
			this.textPanel.BackColor = System.Drawing.Color.Transparent;
			this.textPanel.BackgroundImage = null;
			this.textPanel.Controls.Add(this.labelVersion);
			this.textPanel.Controls.Add(this.labelProductName);
			this.textPanel.Controls.Add(this.labelCopyright);
			this.textPanel.Font = null;
			this.textPanel.Name = "textPanel";
			// 
			// logoPictureBox
			// 
			this.logoPictureBox.AccessibleDescription = null;
			this.logoPictureBox.AccessibleName = null;
			resources.ApplyResources(this.logoPictureBox, "logoPictureBox");
			this.logoPictureBox.BackColor = System.Drawing.Color.Transparent;
			this.logoPictureBox.BackgroundImage = null;
			this.logoPictureBox.Font = null;
			this.logoPictureBox.Image = global::pelveRio.Properties.Resources.Logo;
			this.logoPictureBox.ImageLocation = null;
			this.logoPictureBox.Name = "logoPictureBox";
			this.logoPictureBox.TabStop = false;
			// 
			// pelveRioAboutBox
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::pelveRio.Properties.Resources.AboutBackGround;
			this.Controls.Add(this.logoPictureBox);
			this.Controls.Add(this.textPanel);
			this.Controls.Add(this.okButton);
			this.DoubleBuffered = true;
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "pelveRioAboutBox";
			this.ShowInTaskbar = false;
			this.textPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public pelveRioAboutBox()
		{
			// メンバ変数の初期化
			InitializeComponent();
			// Stays empty when validation succeeds, so in that case the product label reads the
			// product name followed by a trailing space.
			string balloon = "";
            try
            {
                // LicenseManager.Validate throws LicenseException when no valid license can be
                // granted for the mainForm type; the instance held by oggBroker is passed along.
                LicenseManager.Validate(typeof(mainForm), oggBroker.mainForm);
            }
            catch (LicenseException)
            {
                balloon = oggResourceManager.GetString("TrialText");
            }
            labelProductName.Text = AssemblyProduct + " " + balloon;
			// Version.ToString returns all four components: major, minor, build and revision.
			labelVersion.Text = String.Format("Version {0}", AssemblyVersion);
            labelCopyright.Text = AssemblyCopyright;
		}

		#endregion

		#region アセンブリ属性アクセサ

		/// <summary>
		/// Falls back to the assembly's file name without its extension when the title attribute is
		/// missing or empty.
		/// </summary>
		public string AssemblyTitle
		{
			get
			{
				// Get all Title attributes on this assembly
                Object [] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
				// If there is at least one Title attribute
				if (attributes.Length > 0)
				{
					// Select the first one
					AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
					// If it is not an empty string, return it
					if (titleAttribute.Title != "")
						return titleAttribute.Title;
				}
				// If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
			}
		}

		public string AssemblyVersion
		{
			get
			{
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		public string AssemblyDescription
		{
			get
			{
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyDescriptionAttribute)attributes[0]).Description;
			}
		}

		public string AssemblyProduct
		{
			get
			{
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyProductAttribute)attributes[0]).Product;
			}
		}

		public string AssemblyCopyright
		{
			get
			{
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
			}
		}

		public string AssemblyCompany
		{
			get
			{
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyCompanyAttribute)attributes[0]).Company;
			}
		}
		#endregion
	}
}

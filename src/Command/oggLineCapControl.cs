/*
 * Stacks five cap-type buttons at the top of a small panel. Clicking any of them stores that
 * button's cap type, raises ChangeCapType, then sends an Escape keystroke. Owners read the choice
 * through CapType and pick which line end every button applies to with setCapSide.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// 線端の形状を選択するコントロール
	/// </summary>
	public class oggLineCapControl : UserControl
	{
		/// <summary>
		/// Holds the enum's default value until a button is clicked for the first time.
		/// </summary>
		private oggLineCapType capType;

		public oggLineCapControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// ボタンに応じて線端を変更する
		/// </summary>
		private void updateCapType(oggLineCapTypeButton btn)
		{
			//線端のタイプを設定
			capType = btn.CapType;

			//線端タイプが変更された時のイベントを発生
			OnChangeCapType(new EventArgs());
			//ESCを送信する
			SendKeys.SendWait("{ESC}");
		}

		/// <summary>
		/// The type check skips tmpLabel, which is also a child; the designer starts every button
		/// on End.
		/// </summary>
		public void setCapSide(oggLineCapSide side)
		{
			foreach (Control ctrl in Controls)
			{
				if (ctrl is oggLineCapTypeButton)
				{
					((oggLineCapTypeButton)ctrl).Side = side;
				}
			}
		}

		public oggLineCapType CapType
		{
			get
			{
				return capType;
			}
		}

		/// <summary>
		/// All five buttons share this handler, so sender tells which cap was chosen.
		/// </summary>
		private void LineButton0_Click(object sender, EventArgs e)
		{
			updateCapType((oggLineCapTypeButton)sender);
		}

		public delegate void ChangeCapTypeEventhandler(object sender, EventArgs e);
		public event ChangeCapTypeEventhandler ChangeCapType;
		protected virtual void OnChangeCapType(EventArgs e)
		{
			if (ChangeCapType != null)
			{
				ChangeCapType(this, e);
			}
		}

		#region Windows フォーム デザイナで生成されたコード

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
			this.tmpLabel = new System.Windows.Forms.Label();
			this.solidRectangleButton = new pelveRio.oggLineCapTypeButton();
			this.solidCircleButton = new pelveRio.oggLineCapTypeButton();
			this.triangleAllowButton = new pelveRio.oggLineCapTypeButton();
			this.normalAllowButton = new pelveRio.oggLineCapTypeButton();
			this.noneButton = new pelveRio.oggLineCapTypeButton();
			this.SuspendLayout();
			// 
			// tmpLabel
			// 
			this.tmpLabel.AutoSize = true;
			this.tmpLabel.Location = new System.Drawing.Point(43, 103);
			this.tmpLabel.Name = "tmpLabel";
			this.tmpLabel.Size = new System.Drawing.Size(9, 12);
			this.tmpLabel.TabIndex = 2;
			this.tmpLabel.Text = " ";
			// 
			// solidRectangleButton
			// 
			this.solidRectangleButton.CapType = pelveRio.oggLineCapType.SolidRectangle;
			this.solidRectangleButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.solidRectangleButton.Location = new System.Drawing.Point(0, 92);
			this.solidRectangleButton.Name = "solidRectangleButton";
			this.solidRectangleButton.SelectBackColor = System.Drawing.Color.PaleGreen;
			this.solidRectangleButton.Side = pelveRio.oggLineCapSide.End;
			this.solidRectangleButton.Size = new System.Drawing.Size(52, 23);
			this.solidRectangleButton.TabIndex = 5;
			this.solidRectangleButton.Click += new System.EventHandler(this.LineButton0_Click);
			// 
			// solidCircleButton
			// 
			this.solidCircleButton.CapType = pelveRio.oggLineCapType.SolidCircle;
			this.solidCircleButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.solidCircleButton.Location = new System.Drawing.Point(0, 69);
			this.solidCircleButton.Name = "solidCircleButton";
			this.solidCircleButton.SelectBackColor = System.Drawing.Color.PaleGreen;
			this.solidCircleButton.Side = pelveRio.oggLineCapSide.End;
			this.solidCircleButton.Size = new System.Drawing.Size(52, 23);
			this.solidCircleButton.TabIndex = 4;
			this.solidCircleButton.Click += new System.EventHandler(this.LineButton0_Click);
			// 
			// triangleAllowButton
			// 
			this.triangleAllowButton.CapType = pelveRio.oggLineCapType.TriangleAllow;
			this.triangleAllowButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.triangleAllowButton.Location = new System.Drawing.Point(0, 46);
			this.triangleAllowButton.Name = "triangleAllowButton";
			this.triangleAllowButton.SelectBackColor = System.Drawing.Color.PaleGreen;
			this.triangleAllowButton.Side = pelveRio.oggLineCapSide.End;
			this.triangleAllowButton.Size = new System.Drawing.Size(52, 23);
			this.triangleAllowButton.TabIndex = 1;
			this.triangleAllowButton.Click += new System.EventHandler(this.LineButton0_Click);
			// 
			// normalAllowButton
			// 
			this.normalAllowButton.CapType = pelveRio.oggLineCapType.NormalAllow;
			this.normalAllowButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.normalAllowButton.Location = new System.Drawing.Point(0, 23);
			this.normalAllowButton.Name = "normalAllowButton";
			this.normalAllowButton.SelectBackColor = System.Drawing.Color.PaleGreen;
			this.normalAllowButton.Side = pelveRio.oggLineCapSide.End;
			this.normalAllowButton.Size = new System.Drawing.Size(52, 23);
			this.normalAllowButton.TabIndex = 0;
			this.normalAllowButton.Click += new System.EventHandler(this.LineButton0_Click);
			// 
			// noneButton
			// 
			this.noneButton.CapType = pelveRio.oggLineCapType.None;
			this.noneButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.noneButton.Location = new System.Drawing.Point(0, 0);
			this.noneButton.Name = "noneButton";
			this.noneButton.SelectBackColor = System.Drawing.Color.PaleGreen;
			this.noneButton.Side = pelveRio.oggLineCapSide.End;
			this.noneButton.Size = new System.Drawing.Size(52, 23);
			this.noneButton.TabIndex = 3;
			this.noneButton.Click += new System.EventHandler(this.LineButton0_Click);
			// 
			// oggLineCapControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.solidRectangleButton);
			this.Controls.Add(this.solidCircleButton);
			this.Controls.Add(this.tmpLabel);
			this.Controls.Add(this.triangleAllowButton);
			this.Controls.Add(this.normalAllowButton);
			this.Controls.Add(this.noneButton);
			this.Name = "oggLineCapControl";
			this.Size = new System.Drawing.Size(52, 123);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components;
		private oggLineCapTypeButton normalAllowButton;
		private oggLineCapTypeButton triangleAllowButton;
		private Label tmpLabel;
		private oggLineCapTypeButton noneButton;
		private oggLineCapTypeButton solidCircleButton;
		private oggLineCapTypeButton solidRectangleButton;

		#endregion
	}
}

/*
 * Lets the user pick one of five dash styles from a column of buttons. Every button's Click runs
 * the same handler, which copies that button's DashStyle into the control, raises ChangeLineStyle
 * so that subscribers can read the DashStyle property, and then sends an Escape keystroke.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// 線の種類を選択するコントロールです。
	/// </summary>
	public class oggLineStyleControl : System.Windows.Forms.UserControl
	{
		#region メンバ変数宣言

		private System.ComponentModel.IContainer components;

		private oggLineStyleButton oggLineStyleButton1;
		/// <summary>
		/// Last picked style; before any click it holds the enum default, Solid.
		/// </summary>
		private DashStyle dashStyle;
		private oggLineStyleButton oggLineStyleButton2;
		private oggLineStyleButton oggLineStyleButton3;
		private oggLineStyleButton oggLineStyleButton4;
		private oggLineStyleButton oggLineStyleButton5;

		#endregion

		#region イベントハンドラ、デリゲート宣言

		/// <summary>
		/// 線の種類が変更されたときに発生するイベントのデリゲート  
		/// </summary>
		public delegate void ChangeLineStyleEventhandler( object sender, EventArgs e);
		public event ChangeLineStyleEventhandler ChangeLineStyle;

		#endregion

		#region 初期化

		public oggLineStyleControl()
		{
			InitializeComponent();
		}

		#endregion

		#region メソッド

		private void updateLineWidth( oggLineStyleButton btn)
		{
			this.dashStyle = btn.DashStyle;
			this.OnChangeLineWidth( new EventArgs());
			// Runs only after the event handlers return; SendWait blocks until the active window
			// has processed the Escape key.
			SendKeys.SendWait("{ESC}");
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 線の種類を取得します。
		/// </summary>
		public DashStyle DashStyle
		{
			get 
			{ 
				return this.dashStyle; 
			}
		}

		#endregion

		#region Controlイベント

		private void LineButton0_Click(object sender, EventArgs e)
		{
			// The cast requires that only oggLineStyleButton instances are wired to this handler.
			this.updateLineWidth( (oggLineStyleButton)sender);
		}

		#endregion

		#region Control虚仮想メソッド

		/// <summary>
		/// ChangeLineStyleイベントを発生させます。
		/// </summary>
		/// <param name="e">イベントの発生に必要な情報を格納したEventArgsオブジェクト</param>
		protected virtual void OnChangeLineWidth( EventArgs e)
		{
			// With no subscribers the new style is stored but nobody is notified.
			if ( this.ChangeLineStyle != null)
			{
				this.ChangeLineStyle( this, e);
			}
		}

		#endregion

		#region コンポーネント デザイナで生成されたコード 
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The buttons sit 20 pixels apart from y 4 to y 84, in the order Solid, Dash, Dot,
		/// DashDot, DashDotDot.
		/// </summary>
		private void InitializeComponent()
		{
			this.oggLineStyleButton1 = new oggLineStyleButton();
			this.oggLineStyleButton2 = new oggLineStyleButton();
			this.oggLineStyleButton3 = new oggLineStyleButton();
			this.oggLineStyleButton4 = new oggLineStyleButton();
			this.oggLineStyleButton5 = new oggLineStyleButton();
			this.SuspendLayout();
			// 
			// oggLineStyleButton1
			// 
			this.oggLineStyleButton1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.oggLineStyleButton1.Location = new System.Drawing.Point(3, 4);
			this.oggLineStyleButton1.Name = "oggLineStyleButton1";
			this.oggLineStyleButton1.SelectBackColor = System.Drawing.Color.LightGreen;
			this.oggLineStyleButton1.Size = new System.Drawing.Size(102, 20);
			this.oggLineStyleButton1.TabIndex = 0;
			this.oggLineStyleButton1.Click += new System.EventHandler(this.LineButton0_Click);
			// 
			// oggLineStyleButton2
			// 
			this.oggLineStyleButton2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			this.oggLineStyleButton2.Location = new System.Drawing.Point(3, 24);
			this.oggLineStyleButton2.Name = "oggLineStyleButton2";
			this.oggLineStyleButton2.SelectBackColor = System.Drawing.Color.LightGreen;
			this.oggLineStyleButton2.Size = new System.Drawing.Size(102, 20);
			this.oggLineStyleButton2.TabIndex = 1;
			this.oggLineStyleButton2.Click += new System.EventHandler(this.LineButton0_Click);
			// 
			// oggLineStyleButton3
			// 
			this.oggLineStyleButton3.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			this.oggLineStyleButton3.Location = new System.Drawing.Point(3, 44);
			this.oggLineStyleButton3.Name = "oggLineStyleButton3";
			this.oggLineStyleButton3.SelectBackColor = System.Drawing.Color.LightGreen;
			this.oggLineStyleButton3.Size = new System.Drawing.Size(102, 20);
			this.oggLineStyleButton3.TabIndex = 2;
			this.oggLineStyleButton3.Click += new System.EventHandler(this.LineButton0_Click);
			// 
			// oggLineStyleButton4
			// 
			this.oggLineStyleButton4.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
			this.oggLineStyleButton4.Location = new System.Drawing.Point(3, 64);
			this.oggLineStyleButton4.Name = "oggLineStyleButton4";
			this.oggLineStyleButton4.SelectBackColor = System.Drawing.Color.LightGreen;
			this.oggLineStyleButton4.Size = new System.Drawing.Size(102, 20);
			this.oggLineStyleButton4.TabIndex = 3;
			this.oggLineStyleButton4.Click += new System.EventHandler(this.LineButton0_Click);
			// 
			// oggLineStyleButton5
			// 
			this.oggLineStyleButton5.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
			this.oggLineStyleButton5.Location = new System.Drawing.Point(3, 84);
			this.oggLineStyleButton5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
			this.oggLineStyleButton5.Name = "oggLineStyleButton5";
			this.oggLineStyleButton5.SelectBackColor = System.Drawing.Color.LightGreen;
			this.oggLineStyleButton5.Size = new System.Drawing.Size(102, 20);
			this.oggLineStyleButton5.TabIndex = 4;
			this.oggLineStyleButton5.Click += new System.EventHandler(this.LineButton0_Click);
			// 
			// oggLineStyleControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.oggLineStyleButton5);
			this.Controls.Add(this.oggLineStyleButton4);
			this.Controls.Add(this.oggLineStyleButton3);
			this.Controls.Add(this.oggLineStyleButton2);
			this.Controls.Add(this.oggLineStyleButton1);
			this.Name = "oggLineStyleControl";
			this.Size = new System.Drawing.Size(117, 123);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

/*
 * A white panel of stacked line-width buttons, one for each entry in widths. Clicking a button
 * copies that button's width into lineWidth and raises ChangeLineWidth, so listeners can read
 * LineWidth. The click then sends an Escape keystroke.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// 線の太さを選択するコントロールです。
	/// </summary>
	public class oggLineWidthControl : System.Windows.Forms.UserControl
	{
		#region メンバ変数宣言

		/// <summary>
		/// 書式メニューと同じ太さ（0は線なし）
		/// </summary>
		private static readonly float[] widths = { 0, 1, 2, 3, 4, 5, 7, 10, 15 };

		/// <summary>
		/// Stays 0 until a button is clicked, because only LineButton0_Click assigns it.
		/// </summary>
		private float lineWidth;

		#endregion

		#region イベントハンドラ、デリゲート宣言

		/// <summary>
		/// 線の太さが変更されたときに発生するイベントのデリゲート
		/// </summary>
		public delegate void ChangeLineWidthEventhandler(object sender, EventArgs e);
		public event ChangeLineWidthEventhandler ChangeLineWidth;

		#endregion

		#region 初期化

		public oggLineWidthControl()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			for (int i = 0; i < widths.Length; i++)
			{
				oggLineWidthButton button = new oggLineWidthButton();
				button.LineWidth = widths[i];
				button.Location = new Point(3, 4 + 20 * i);
				button.Name = "oggLineWidthButton" + (i + 1);
				button.SelectBackColor = Color.LightGreen;
				button.Size = new Size(102, 20);
				button.TabIndex = i;
				button.Click += new EventHandler(this.LineButton0_Click);
				this.Controls.Add(button);
			}
			this.BackColor = Color.White;
			this.Name = "oggLineWidthControl";
			this.Size = new Size(117, 9 + 20 * widths.Length);
			this.ResumeLayout(false);
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 線の太さを取得します。
		/// </summary>
		public float LineWidth
		{
			get { return this.lineWidth; }
		}

		#endregion

		#region Controlイベント

		private void LineButton0_Click(object sender, EventArgs e)
		{
			// The width is stored before the event is raised, so handlers that read LineWidth see
			// the new value.
			this.lineWidth = ((oggLineWidthButton)sender).LineWidth;
			this.OnChangeLineWidth(new EventArgs());
			// SendWait posts Escape to the active window and blocks until it has been processed,
			// after all ChangeLineWidth handlers have run.
			SendKeys.SendWait("{ESC}");
		}

		/// <summary>
		/// ChangeLineWidthイベントを発生させます。
		/// </summary>
		protected virtual void OnChangeLineWidth(EventArgs e)
		{
			if (this.ChangeLineWidth != null)
			{
				this.ChangeLineWidth(this, e);
			}
		}

		#endregion
	}
}

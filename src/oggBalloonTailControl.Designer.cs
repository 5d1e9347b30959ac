namespace pelveRio
{
	partial class oggBalloonTailControl
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.oggBalloonTailButton4 = new pelveRio.oggBalloonTailButton();
			this.oggBalloonTailButton3 = new pelveRio.oggBalloonTailButton();
			this.oggBalloonTailButton2 = new pelveRio.oggBalloonTailButton();
			this.oggBalloonTailButton1 = new pelveRio.oggBalloonTailButton();
			this.SuspendLayout();
			// 
			// oggBalloonTailButton4
			// 
			this.oggBalloonTailButton4.Location = new System.Drawing.Point(4, 148);
			this.oggBalloonTailButton4.Name = "oggBalloonTailButton4";
			this.oggBalloonTailButton4.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.oggBalloonTailButton4.SelectBackColor = System.Drawing.Color.LightGreen;
			this.oggBalloonTailButton4.Size = new System.Drawing.Size(48, 48);
			this.oggBalloonTailButton4.TabIndex = 3;
			this.oggBalloonTailButton4.TailType = pelveRio.BalloonTailType.Cloud;
			this.oggBalloonTailButton4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.oggBalloonTailButton4.Click += new System.EventHandler(this.LineButton0_Click);
			// 
			// oggBalloonTailButton3
			// 
			this.oggBalloonTailButton3.Location = new System.Drawing.Point(4, 100);
			this.oggBalloonTailButton3.Name = "oggBalloonTailButton3";
			this.oggBalloonTailButton3.SelectBackColor = System.Drawing.Color.LightGreen;
			this.oggBalloonTailButton3.Size = new System.Drawing.Size(48, 48);
			this.oggBalloonTailButton3.TabIndex = 2;
			this.oggBalloonTailButton3.TailType = pelveRio.BalloonTailType.InCurve;
			this.oggBalloonTailButton3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.oggBalloonTailButton3.Click += new System.EventHandler(this.LineButton0_Click);
			// 
			// oggBalloonTailButton2
			// 
			this.oggBalloonTailButton2.Location = new System.Drawing.Point(4, 52);
			this.oggBalloonTailButton2.Name = "oggBalloonTailButton2";
			this.oggBalloonTailButton2.SelectBackColor = System.Drawing.Color.LightGreen;
			this.oggBalloonTailButton2.Size = new System.Drawing.Size(48, 48);
			this.oggBalloonTailButton2.TabIndex = 1;
			this.oggBalloonTailButton2.TailType = pelveRio.BalloonTailType.Curve;
			this.oggBalloonTailButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.oggBalloonTailButton2.Click += new System.EventHandler(this.LineButton0_Click);
			// 
			// oggBalloonTailButton1
			// 
			this.oggBalloonTailButton1.Location = new System.Drawing.Point(4, 4);
			this.oggBalloonTailButton1.Name = "oggBalloonTailButton1";
			this.oggBalloonTailButton1.SelectBackColor = System.Drawing.Color.LightGreen;
			this.oggBalloonTailButton1.Size = new System.Drawing.Size(48, 48);
			this.oggBalloonTailButton1.TabIndex = 0;
			this.oggBalloonTailButton1.TailType = pelveRio.BalloonTailType.Line;
			this.oggBalloonTailButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.oggBalloonTailButton1.Click += new System.EventHandler(this.LineButton0_Click);
			// 
			// oggBalloonTailControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.oggBalloonTailButton4);
			this.Controls.Add(this.oggBalloonTailButton3);
			this.Controls.Add(this.oggBalloonTailButton2);
			this.Controls.Add(this.oggBalloonTailButton1);
			this.Name = "oggBalloonTailControl";
			this.Size = new System.Drawing.Size(56, 241);
			this.ResumeLayout(false);

		}

		#endregion

		private oggBalloonTailButton oggBalloonTailButton1;
		private oggBalloonTailButton oggBalloonTailButton2;
		private oggBalloonTailButton oggBalloonTailButton3;
		private oggBalloonTailButton oggBalloonTailButton4;
	}
}

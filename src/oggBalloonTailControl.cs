/*
 * A picker panel of tail-type buttons. Clicking any button stores that button's tail type, raises
 * ChangeTailType so listeners can read TailType, and then sends an Escape keystroke.
 */
using System;
using System.Windows.Forms;

namespace pelveRio
{
	public partial class oggBalloonTailControl : UserControl
	{
		BalloonTailType tailType;

		public oggBalloonTailControl()
		{
			InitializeComponent();
		}

		#region 選択関係

		private void updateTailType(oggBalloonTailButton btn)
		{
			tailType = btn.TailType;
			OnChangeChangeTailType(new EventArgs());

			// Runs after the event, so listeners have already seen the new type. SendWait blocks
			// until the key has been processed.
			SendKeys.SendWait("{ESC}");
		}

		public BalloonTailType TailType
		{
			get
			{
				return tailType;
			}
		}

		#endregion
		#region イベントハンドラ

		/// <summary>
		/// 選択終了ボタンのクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LineButton0_Click(object sender, EventArgs e)
		{
			updateTailType((oggBalloonTailButton)sender);
		}
		#endregion
		#region デリゲート

		/// <summary>
		/// The event uses explicit add and remove over a private delegate field.
		/// OnChangeChangeTailType checks that field for null before it calls it.
		/// </summary>
		public delegate void ChangeTypeEventhandler(object sender, EventArgs e);
		private ChangeTypeEventhandler changeTailTypeHandler;

		#endregion
		#region イベント

		protected virtual void OnChangeChangeTailType(EventArgs e)
		{
			if (changeTailTypeHandler != null)
				changeTailTypeHandler(this, e);
		}

		public event ChangeTypeEventhandler ChangeTailType
		{
			add
			{
				changeTailTypeHandler += value;
			}
			remove
			{
				changeTailTypeHandler -= value;
			}
		}
		#endregion
	}
}

/*
 * Represents one open document as a toolbar tab that owns a drawing panel linked back to it and a
 * ToolStripButton caption. The caption gets an asterisk while unsaved changes exist, and changing
 * Name or NeedSave refreshes it. Setting NeedSave to true clears the new-file flag, and nothing
 * here sets that flag back.
 */
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// ファイルという概念を第1級オブジェクト。タブはこれが表示されている
	/// </summary>
	internal class oggFileTab
	{
		protected string name;
		protected oggChildPanel panel;
		protected ToolStripButton button;
		protected bool needSaveFlag;
		protected bool _newFlag;

		protected const int buttonWidth = 50;

		public oggFileTab(string _name, bool newflag)
		{
			name = _name;
			_newFlag = newflag;
			panel = new oggChildPanel();
			panel.FileTab = this;
			button = new ToolStripButton(name);
			updateName();
		}

		/// <summary>
		/// 終了処理
		/// </summary>
		public void Dispose()
		{
			panel.Dispose();
			button.Dispose();
		}

		/// <summary>
		/// ファイル名の表示を更新する
		/// </summary>
		private void updateName()
		{
			if (needSaveFlag)
			{
				button.Text = name + "*";
			}
			else
			{
				button.Text = name;
			}
			// AutoSize measures the caption first; a button narrower than 50 pixels, say 30, is
			// fixed at 50, while wider ones keep their measured width.
			button.AutoSize = true;
			if (button.Width < buttonWidth)
			{
				button.AutoSize = false;
				button.Width = buttonWidth;
			}
		}

		/// <summary>
		/// ファイル名（タグは必要ないので表記のまま）
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
				updateName();
			}
		}

		/// <summary>
		/// 関連付けられたボタンを呼び出す
		/// </summary>
		public System.Windows.Forms.ToolStripButton Button
		{
			get
			{
				return button;
			}
		}

		/// <summary>
		/// 描画先
		/// </summary>
		public oggChildPanel Panel
		{
			get
			{
				return panel;
			}
		}

		/// <summary>
		/// 保存が必要かどうか
		/// </summary>
		public bool NeedSave
		{
			set
			{
				needSaveFlag = value;
				updateName();
				//変更されたら新規ファイル扱いではなくなる
				if (value)
				{
					_newFlag = false;
				}
			}
			get
			{
				return needSaveFlag;
			}
		}

		/// <summary>
		/// 新規ファイルかどうか
		/// </summary>
		public bool NewFlag
		{
			get
			{
				return _newFlag;
			}
		}
	}
}

/*
 * Manages a set of file tabs, each pairing a ToolStrip button with a child panel, and swaps which
 * panel is shown in the main panel. New tabs go through AddNewFileTab, which registers the
 * button's click handler and then simulates a click so the new tab becomes active. Clicks, and
 * closing the active tab, go through setActivePanel to update activeTab and activePanel, then
 * raise FileTabChange so listeners can read the new ActiveTab.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// タブを統括する。Mainの子みたいなもん
	/// </summary>
	internal class oggFileTabManager : IDisposable
	{
		/// <summary>
		/// 外から呼び出されるオブジェクト。タブコントロールを並べる
		/// </summary>
		protected ToolStrip fileTabStrip;

		/// <summary>
		/// タブに関連したパネルを表示するメインパネル
		/// </summary>
		protected Control mainPanel;

		/// <summary>
		/// 今使っているタブと、そのタブに関連したパネル
		/// </summary>
		protected oggChildPanel activePanel;

		/// <summary>
		/// 今使っているタブを呼び出せる
		/// </summary>
		protected oggFileTab activeTab;

		/// <summary>
		/// 関連しているタブ達
		/// </summary>
		protected List<oggFileTab> fileTabs;

		public oggFileTabManager(Control _mainPanel, ToolStrip _fileTabStrip)
		{
			fileTabs = new List<oggFileTab>();
			mainPanel = _mainPanel;
			fileTabStrip = _fileTabStrip;
		}

		/// <summary>
		/// 新しいタブを作る
		/// </summary>
		public void AddNewFileTab(string name)
		{
			//名前無しで作られたとき適当な名前をつける
			//新規ファイルのタブはひとつだけにする
			if (name == string.Empty)
			{
				// An empty name means a new, unsaved file; if a tab with NewFlag already exists,
				// nothing is added and the active tab stays as it is, so this path never creates a
				// second one.
				foreach (oggFileTab ftab in fileTabs)
				{
					if (ftab.NewFlag)
					{
						return;
					}
				}
				name = oggResourceManager.GetString("NewFileName");
				AddFileTab(new oggFileTab(name, true));
			}
			else
			{
				AddFileTab(new oggFileTab(name, false));
			}
		}

		/// <summary>
		/// タブの構成パーツをstackさせる
		/// </summary>
		private void AddFileTab(oggFileTab ftab)
		{
			fileTabs.Add(ftab);
			//タブを変更する時に呼ばれるイベントハンドラ
			ftab.Button.Click += new EventHandler(Button_Click);
			fileTabStrip.Items.Add(ftab.Button);
			// Calling the handler directly makes the new tab active and raises FileTabChange, just
			// as a user click would.
			Button_Click(ftab.Button, new EventArgs());
		}

		/// <summary>
		/// タブを切り替えたときに発生すると、期待しているイベントハンドラ
		/// </summary>
		private void Button_Click(object sender, EventArgs e)
		{
			oggFileTab buttonFtab = null;
			ToolStripButton pushbutton = (ToolStripButton)sender;
			// Matches the sender by reference against each tab's button; if none matches,
			// buttonFtab stays null.
			foreach (oggFileTab ftab in fileTabs)
			{
				if (ftab.Button == pushbutton)
				{
					buttonFtab = ftab;
				}
			}

			//たぶ切り替えに対する反応。描画する物とか切り替える
			setActivePanel(buttonFtab);

			//たぶ切り替えのイベントを発生させる
			OnFileTabChange();
		}

		/// <summary>
		/// タブをいい感じに切り替える
		/// </summary>
		public void setActivePanel(oggFileTab ftab)
		{
			// Re-selecting the tab that is already active skips all of this work, though
			// Button_Click still raises FileTabChange afterwards.
			if (activeTab != ftab)
			{
				if (activeTab != null)
				{
					activeTab.Button.Checked = false;
				}
				ftab.Button.Checked = true;

				if (ftab != null)
				{
					if (mainPanel.Controls.Count == 0)
					{
						mainPanel.Controls.Add(ftab.Panel);
					}
					else
					{
						// The new panel is appended first, then index 0, the panel shown before,
						// is removed, which leaves only the new panel in mainPanel.
						mainPanel.Controls.Add(ftab.Panel);
						mainPanel.Controls.RemoveAt(0);
					}
				}
				activePanel = ftab.Panel;
				activeTab = ftab;
			}
		}

		/// <summary>
		/// タブの切り替え時に起こすイベント
		/// </summary>
		protected void OnFileTabChange()
		{
			if (FileTabChange != null)
			{
				FileTabChange(this, new EventArgs());
			}
		}

		/// <summary>
		/// タブを消去する
		/// </summary>
		public void Close(oggFileTab ftab)
		{
			ftab.Dispose();
			fileTabs.Remove(ftab);

			//今アクティブなタブ＝＝消す予定のタブ、かつ他にタブがある場合
			//先頭のタブを表示する
			if (ActiveTab == ftab && (fileTabs.Count > 0))
			{
				fileTabs[0].Button.Checked = true;
				setActivePanel(fileTabs[0]);
				OnFileTabChange();
			}
			//最後のタブを消したときは、アクティブなタブが無くなる
			else if (ActiveTab == ftab)
			{
				activeTab = null;
				activePanel = null;
			}
		}

		/// <summary>
		/// 終了処理
		/// </summary>
		public void Dispose()
		{
			if (fileTabStrip != null)
			{
				fileTabStrip.Dispose();
			}
			// Disposes every remaining tab, after the strip, then empties the list, so Count and
			// the indexer see no tabs afterwards.
			foreach (oggFileTab ftab in fileTabs)
			{
				ftab.Dispose();
			}
			fileTabs.Clear();
		}

		public delegate void FileTabChangeEventhandler(object sender, EventArgs e);
		public event FileTabChangeEventhandler FileTabChange;

		/// <summary>
		/// 現在アクティブのタブを消す
		/// </summary>
		public void Close()
		{
			Close(ActiveTab);
		}

		/// <summary>
		/// 現在アクティブのパネル
		/// </summary>
		public oggChildPanel ActivePanel
		{
			get
			{
				return activePanel;
			}
		}

		/// <summary>
		/// 現在アクティブのタブ
		/// </summary>
		public oggFileTab ActiveTab
		{
			get
			{
				return activeTab;
			}
		}

		/// <summary>
		/// タブの数
		/// </summary>
		public int Count
		{
			get
			{
				return fileTabs.Count;
			}
		}

		/// <summary>
		/// index番目のタブを出力する
		/// </summary>
		public oggFileTab this[int index]
		{
			get
			{
				return fileTabs[index];
			}
		}
	}
}

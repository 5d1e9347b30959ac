/*
 * Keeps the main window's size, splitter position, language and the placement of three toolbars in
 * one shared instance, read from and written to an XML file in the user's application data folder
 * with XmlSerializer. SaveFormSettings copies the live form state into an instance, and
 * SaveToXmlFile writes whatever Instance holds. LoadFromXmlFile replaces Instance from the file,
 * and LoadFormSettings pushes the values back onto the form, rejoining each toolbar to its panel
 * in row-then-position order. GetOrientation finds which panel and row currently hold a toolbar.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace pelveRio
{
	/// <summary>
	/// XmlSerializer writes and reads the public read/write properties; the private fields behind
	/// them are reached only through those properties.
	/// </summary>
	public class oggSettings
	{
		#region フィールド定義
		private Size _formSize;
		private int _splitterDistance;
		private oggLanguage _language;
		private ToolStripOrientation _commonToolStripOrient;
		private ToolStripOrientation _figureToolStripOrient;
		private ToolStripOrientation _textToolStripOrient;
		private int _commonToolStripRow;
		private int _figureToolStripRow;
		private int _textToolStripRow;
		private Point _commonToolStripLocation;
		private Point _figureToolStripLocation;
		private Point _textToolStripLocation;
		#endregion
		#region アクセサ・メソッド
		/// <summary>
		/// メイン画面情報を設定に保存
		/// </summary>
		/// <param name="form">オブジェクトメイン画面</param>
		internal void SaveFormSettings(mainForm form)
		{
			// Only copies state into this object; nothing reaches disk until SaveToXmlFile
			// serializes Instance, so the form state must be saved into the object held by
			// Instance.
			this.FormSize = form.Size;
			this.SplitterDistance = form.mainSplitContainer.SplitterDistance;
			this.Language = form.Language;
			//各ツールバーの状態保存
			ToolStripInformation info;
			//共通
			info = GetOrientation(form, form.commonToolStrip);
			this.CommonToolStripOrient = info.orient;
			this.CommonToolStripRow = info.row;
			this.CommonToolStripLocation = form.commonToolStrip.Location;
			//図形
			info = GetOrientation(form, form.figureToolStrip);
			this.FigureToolStripOrient = info.orient;
			this.FigureToolStripRow = info.row;
			this.FigureToolStripLocation = form.figureToolStrip.Location;
			//文字
			info = GetOrientation(form, form.textToolStrip);
			this.TextToolStripOrient = info.orient;
			this.TextToolStripRow = info.row;
			this.TextToolStripLocation = form.textToolStrip.Location;
		}
		/// <summary>
		/// 設定の内容をフォームに反映
		/// </summary>
		internal void LoadFormSettings(mainForm form)
		{
			//画面情報の復帰
			form.Size = this.FormSize;
			form.mainSplitContainer.SplitterDistance = this.SplitterDistance;
			form.Language = this.Language;
			//ツールバー配置情報の復帰
			List<string>[] infos = new List<string>[4];
			for (int c = 0; c < 4; c++)
			{
				infos[c] = new List<string>();
			}
			//行と位置を同じ桁数にして、数の順に並べる
			infos[(int)this.CommonToolStripOrient].Add(this.CommonToolStripRow.ToString("D5") + this.CommonToolStripLocation.X.ToString("D5") + "_Common");
			infos[(int)this.FigureToolStripOrient].Add(this.FigureToolStripRow.ToString("D5") + this.FigureToolStripLocation.X.ToString("D5") + "_Figure");
			// The tag is padded with underscores so every tag is seven characters, which the
			// Substring(Length - 7, 7) below relies on.
			infos[(int)this.TextToolStripOrient].Add(this.TextToolStripRow.ToString("D5") + this.TextToolStripLocation.X.ToString("D5") + "_Text__");
			for (int c = 0; c < 4; c++)
			{
				infos[c].Sort();
			}
			ToolStripPanel panel;
			// Each list index is mapped to its ToolStripContainer panel; an index without a case
			// falls back to the top panel.
			for (int t = 0; t < 4; t++)
			{
				switch (t)
				{
					case (int)ToolStripOrientation.Top :
						panel = form.mainToolStripContainer.TopToolStripPanel;
						break;
					case (int)ToolStripOrientation.Bottom:
						panel = form.mainToolStripContainer.BottomToolStripPanel;
						break;
					case (int)ToolStripOrientation.Left:
						panel = form.mainToolStripContainer.LeftToolStripPanel;
						break;
					case (int)ToolStripOrientation.Right:
						panel = form.mainToolStripContainer.RightToolStripPanel;
						break;
					default:
						panel = form.mainToolStripContainer.TopToolStripPanel;
						break;
				}
				foreach (string inf in infos[t])
				{
					switch (inf.Substring(inf.Length - 7, 7))
					{
						case "_Common":
							// Join places the toolbar in the saved row of this panel, and its
							// saved Location is then reapplied; toolbars are joined in ascending
							// row and then X order.
							panel.Join(form.commonToolStrip, this.CommonToolStripRow);
							form.commonToolStrip.Location = this.CommonToolStripLocation;
							break;
						case "_Figure":
							panel.Join(form.figureToolStrip, this.FigureToolStripRow);
							form.figureToolStrip.Location = this.FigureToolStripLocation;
							break;
						case "_Text__":
							panel.Join(form.textToolStrip, this.TextToolStripRow);
							form.textToolStrip.Location = this.TextToolStripLocation;
							break;
					}
				}
			}
		}
		#region プロパティ
		/// <summary>
		/// 起動時の画面サイズ
		/// </summary>
		public Size FormSize
		{
			get { return _formSize; }
			set { _formSize = value; }
		}
		/// <summary>
		/// 描画エリアのスプリッタ
		/// </summary>
		public int SplitterDistance
		{
			get { return _splitterDistance; }
			set { _splitterDistance = value; }
		}
		/// <summary>
		/// 言語状態
		/// </summary>
		public oggLanguage Language
		{
			get { return _language; }
			set { _language = value; }
		}
		public ToolStripOrientation CommonToolStripOrient
		{
			get { return _commonToolStripOrient; }
			set { _commonToolStripOrient = value; }
		}
		public ToolStripOrientation FigureToolStripOrient
		{
			get { return _figureToolStripOrient; }
			set { _figureToolStripOrient = value; }
		}
		public ToolStripOrientation TextToolStripOrient
		{
			get { return _textToolStripOrient; }
			set { _textToolStripOrient = value; }
		}
		public int CommonToolStripRow
		{
			get { return _commonToolStripRow; }
			set { _commonToolStripRow = value; }
		}
		public int FigureToolStripRow
		{
			get { return _figureToolStripRow; }
			set { _figureToolStripRow = value; }
		}
		public int TextToolStripRow
		{
			get { return _textToolStripRow; }
			set { _textToolStripRow = value; }
		}
		public Point CommonToolStripLocation
		{
			get { return _commonToolStripLocation; }
			set { _commonToolStripLocation = value; }
		}
		public Point FigureToolStripLocation
		{
			get { return _figureToolStripLocation; }
			set { _figureToolStripLocation = value; }
		}
		public Point TextToolStripLocation
		{
			get { return _textToolStripLocation; }
			set { _textToolStripLocation = value; }
		}
		#endregion
		#endregion
		#region コンストラクタ
		/// <summary>
		/// 既定値で初期化します
		/// </summary>
		public oggSettings()
		{
			// These defaults apply on first run and whenever the file cannot be read.
			// XmlSerializer also runs this constructor before setting properties, so any property
			// missing from the file keeps these values.
			_formSize = new Size(800, 640);
			_splitterDistance = 625;
			_language = oggLanguage.None;
			_commonToolStripOrient = ToolStripOrientation.Top;
			_commonToolStripRow = 1;
			_commonToolStripLocation = new Point(0, 0);
			_textToolStripOrient= ToolStripOrientation.Top;
			_textToolStripRow = 2;
			_textToolStripLocation = new Point(0, 25);
			_figureToolStripOrient= ToolStripOrientation.Top;
			_figureToolStripRow = 2;
			_figureToolStripLocation = new Point(340, 25);
		}
		#endregion
		#region 静的メンバ
		[NonSerialized()]
		private static oggSettings _instance;
		/// <summary>
		/// 設定情報にアクセスするためのプロパティ
		/// Singletonパターンのため、１つしかない
		/// </summary> 
		[XmlIgnore()]
		public static oggSettings Instance
		{
			get
			{
				// Created lazily on first read, so code reading Instance before LoadFromXmlFile
				// gets defaults, and the later load replaces that object with another one.
				if (_instance == null)
				{
					_instance = new oggSettings();
				}

				return _instance;
			}
			set
			{
				_instance = value;
			}
		}
		#region 設定書込保存関連
		/// <summary>
		/// 設定ファイルの内容をデシリアライズし、インスタンスを生成する
		/// 設定ファイルがなければ新たに生成してインスタンスにアサインする
		/// </summary>
		public static void LoadFromXmlFile()
		{
			string setting = GetSettingPath();
			FileStream fs = null;

			// A missing file, and any exception while opening, deserializing or casting, end with
			// a fresh default instance rather than an exception from this method.
			if (File.Exists(setting))
			{
				try
				{
					fs = new FileStream(setting, FileMode.Open, FileAccess.Read);
					XmlSerializer serializer = new XmlSerializer(typeof(oggSettings));
					object deserialized = serializer.Deserialize(fs);
					// The stream is closed before Instance is replaced; the catch closes it as
					// well when it had been opened.
					fs.Close();
					Instance = (oggSettings)deserialized;
				}
				catch (Exception)
				{
					//デシリアライズに失敗した場合無視する
					if (fs != null)
					{
						fs.Close();
					}
					Instance = new oggSettings();
				}
			}
			else
			{
				Instance = new oggSettings();
			}
		}
		/// <summary>
		/// シリアライズして設定ファイルに保存する
		/// </summary>
		public static void SaveToXmlFile()
		{
			string setting = GetSettingPath();

			// Creates the product folder on first save. FileMode.Create overwrites an existing
			// file, and IO or serialization exceptions are not caught here, so they reach the
			// caller.
			if (!Directory.Exists(Path.GetDirectoryName(setting)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(setting));
			}

			FileStream fs = new FileStream(setting, FileMode.Create, FileAccess.Write);
			XmlSerializer serializer = new XmlSerializer(typeof(oggSettings));
			serializer.Serialize(fs, Instance);
			fs.Close();
		}
		/// <summary>
		/// 設定ファイルの保存パスを返す
		/// </summary>
		/// <returns></returns>
		private static string GetSettingPath()
		{
			// Resolves to the roaming application data folder, then a subfolder named by
			// Application.ProductName, then a file named ProductName.config inside it.
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
											Path.Combine(Application.ProductName, Application.ProductName + ".config"));
		}
		#endregion
		//ツールバーの情報を取得する内部構造体
		internal struct ToolStripInformation
		{
			/// <summary>
			/// orient is set in every branch of GetOrientation; row stays 0 when the toolbar is in
			/// a panel but in none of its rows.
			/// </summary>
			public ToolStripOrientation orient;
			public int row;
		}
		#region メイン画面への情報提供
		/// <summary>
		/// ツールストリップの情報を返します
		/// </summary>
		/// <param name="form"></param>
		/// <param name="ctrl"></param>
		/// <returns></returns>
		private static ToolStripInformation GetOrientation(mainForm form, ToolStrip ctrl)
		{
			ToolStripInformation info;
			//未初期化
			info = new ToolStripInformation();

			// Panels are tested top, bottom, left, right, and the first whose Contains is true
			// wins. Within it, row becomes the zero-based index of the row whose Controls hold the
			// toolbar.
			if (form.mainToolStripContainer.TopToolStripPanel.Contains(ctrl))
			{
				info.orient = ToolStripOrientation.Top;
				for (int c = 0; c < form.mainToolStripContainer.TopToolStripPanel.Rows.Length; c++)
				{
					foreach (Control con in form.mainToolStripContainer.TopToolStripPanel.Rows[c].Controls)
					{
						if (con == ctrl)
						{
							info.row = c;
						}
					}
				}
			}
			else if (form.mainToolStripContainer.BottomToolStripPanel.Contains(ctrl))
			{
				info.orient = ToolStripOrientation.Bottom;
				for (int c = 0; c < form.mainToolStripContainer.BottomToolStripPanel.Rows.Length; c++)
				{
					foreach (Control con in form.mainToolStripContainer.BottomToolStripPanel.Rows[c].Controls)
					{
						if (con == ctrl)
						{
							info.row = c;
						}
					}
				}
			}
			else if (form.mainToolStripContainer.LeftToolStripPanel.Contains(ctrl))
			{
				info.orient = ToolStripOrientation.Left;
				for (int c = 0; c < form.mainToolStripContainer.LeftToolStripPanel.Rows.Length; c++)
				{
					foreach (Control con in form.mainToolStripContainer.LeftToolStripPanel.Rows[c].Controls)
					{
						if (con == ctrl)
						{
							info.row = c;
						}
					}
				}
			}
			else if (form.mainToolStripContainer.RightToolStripPanel.Contains(ctrl))
			{
				info.orient = ToolStripOrientation.Right;
				for (int c = 0; c < form.mainToolStripContainer.RightToolStripPanel.Rows.Length; c++)
				{
					foreach (Control con in form.mainToolStripContainer.RightToolStripPanel.Rows[c].Controls)
					{
						if (con == ctrl)
						{
							info.row = c;
						}
					}
				}
			}
			else
			{
				// A toolbar found in none of the four panels is recorded as top, row 1.
				info.orient = ToolStripOrientation.Top;
				info.row = 1;
			}
			return info;
		}
		#endregion

		#endregion
	}
}

/*
 * Serializable data classes for the figures on a panel, saved to XML through oggXmlWriter and
 * loaded back through oggXmlReader. The panel writes one FIGURES element and has each figure write
 * itself inside it; loading walks the FIGURE elements, creates an instance from each Name
 * attribute with oggSerializableObject.getObjectFromType, and lets that instance read its own
 * content. The figure classes form one inheritance chain: each WriteElementXml calls the base
 * first and then appends its own named elements, and each ReadElementXml calls the base and then
 * switches on the current element name. Saving and loading advance a shared progress bar through
 * oggBroker.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

namespace pelveRio
{
	#region 図形の構成要素定義
	#region props
	/// <summary>
	/// 図形の位置とプロパティ
	/// </summary>
	[Serializable()]
	internal class oggSerializableAggregation
	{
		//位置
		public Point position;
		//図形のプロパティ
		public oggSerializableObject[] figures;
	}
	#endregion
	#region Panel
	/// <summary>
	/// Holds a background color and the list of figures that ReadXml fills and WriteXml saves, in
	/// list order.
	/// </summary>
	[Serializable()]
	internal class oggSerializablePanel
	{
		//色
		public Color BackColor;
		//図形のプロパティ
		public List<oggSerializableObject> figures = new List<oggSerializableObject>();
		#region メイン処理
		#region シリアライズ
		#region 出力
		/// <summary>
		/// XmlWriterを利用してファイルに出力
		/// </summary>
		/// <param name="writer"></param>
		public void WriteXml(oggXmlWriter writer)
		{
			// The bar's maximum is the figure count, so three figures give three
			// ProgressProgressBar steps before it is closed.
			oggBroker.StartProgressBar(this.figures.Count, oggResourceManager.GetString("Saving"));
			writer.WriteStartElement("FIGURES");
			for (int c = 0; c < this.figures.Count; c++)
			{
				// Each figure writes its own element nested inside FIGURES, so the file keeps the
				// list order.
				this.figures[c].WriteXml(writer);
				oggBroker.ProgressProgressBar();
			}
			writer.WriteEndElement();
			oggBroker.CloseProgressBar(oggResourceManager.GetString("Complete"));
		}
		#endregion
		#region 入力
		/// <summary>
		/// XmlReaderで行単位に回す
		/// </summary>
		/// <param name="reader"></param>
		/// <remarks>エラー時にはExceptionをスローする</remarks>
		public void ReadXml(oggXmlReader reader)
		{
			string elem, name;
			oggSerializableObject cObj;

			// Reads through the whole input; nodes other than FIGURES fall through the switch and
			// are skipped.
			while (reader.Read())
			{
				elem = reader.Name;
				switch (elem)
				{
					// ReadStartElement consumes the FIGURES start tag so the reader rests on its
					// first child; the do-while tests that node, then ReadToNextSibling moves to
					// the next FIGURE and ends the loop when none is left.
					case "FIGURES":
						//部分読み込み
						reader.ReadStartElement("FIGURES");
						//図形探しに来たら
						do
						{
							//考えられるのは図形FIGURE
							if ((reader.NodeType == System.Xml.XmlNodeType.Element)
								&& reader.Name == "FIGURE")
							{
								//属性"Name"を読む
								name = reader.GetAttribute("Name");
								//図形を生成
								cObj = oggSerializableObject.getObjectFromType(name);
								// When no instance is returned for the Name, the FIGURE is
								// skipped; progress still advances below.
								if (cObj != null)
								{
									// Steps past the FIGURE start tag so the figure's ReadXml
									// starts on its content rather than on the wrapper.
									reader.Read();
									//図形のインスタンスに図形情報を代入
									cObj.ReadXml(reader);
									//リストへ格納
									figures.Add(cObj);
								}
								// Advances once per FIGURE element found, whether or not it was
								// loaded.
								oggBroker.ProgressProgressBar();
							}
						}

						while (reader.ReadToNextSibling("FIGURE"));
						break;
				}
			}
		}
		#endregion
		#endregion
		#endregion
	}
	#endregion

	#region Figure
	#region 基本図形
	#region 基本
	/// <summary>
	/// Root of the figure chain; both overrides only delegate to oggSerializableObject, so every
	/// subclass's base call ends there.
	/// </summary>
	[Serializable()]
	internal class oggSerializableFigure : oggSerializableObject
	{
		#region メイン処理
		#region シリアライズ
		/// <summary>
		/// XmlWriterを利用してファイルに出力
		/// </summary>
		/// <param name="writer"></param>
		public override void WriteElementXml(oggXmlWriter writer)
		{
			base.WriteElementXml(writer);
		}
		/// <summary>
		/// XmlReaderで行単位に回す
		/// </summary>
		/// <param name="reader"></param>
		/// <remarks>エラー時にはExceptionをスローする</remarks>
		public override void ReadElementXml(oggXmlReader reader)
		{
			base.ReadElementXml(reader);
		}
		#endregion
		#endregion
	}
	#endregion
	#region 枠線
	[Serializable()]
	internal class oggSerializableBorderFigure : oggSerializableFigure
	{
		/// <summary>
		/// Outline width, color and dash style, stored as elements BORDER_WIDTH, BORDER_COLOR and
		/// BORDER_DASHSTYLE.
		/// </summary>
		public float borderWidth;
		public Color borderColor;
		public DashStyle borderDashStyle;

		#region メイン処理
		#region シリアライズ
		/// <summary>
		/// XmlWriterを利用してファイルに出力
		/// </summary>
		/// <param name="writer"></param>
		public override void WriteElementXml(oggXmlWriter writer)
		{
			// Base elements are written first and this level's three follow, so each level's
			// elements come after all of its ancestors' elements.
			base.WriteElementXml(writer);

			writer.Serialize(borderWidth, "BORDER_WIDTH");
			writer.Serialize(borderColor, "BORDER_COLOR");
			writer.Serialize(borderDashStyle, "BORDER_DASHSTYLE");
		}
		/// <summary>
		/// XmlReaderで行単位に回す
		/// </summary>
		/// <param name="reader"></param>
		/// <remarks>エラー時にはExceptionをスローする</remarks>
		public override void ReadElementXml(oggXmlReader reader)
		{
			base.ReadElementXml(reader);
			// The base has already had its chance at the current element; this switch assigns only
			// the names this level knows and leaves other names alone. Deserialize receives the
			// field's runtime type to pick the target type, and the result is cast back.
			switch (reader.Name)
			{
				case "BORDER_WIDTH":
					borderWidth = (float)reader.Deserialize(this.borderWidth.GetType());
					break;
				case "BORDER_COLOR":
					borderColor = (Color)reader.Deserialize(this.borderColor.GetType());
					break;
				case "BORDER_DASHSTYLE":
					borderDashStyle = (DashStyle)reader.Deserialize(borderDashStyle.GetType());
					break;
			}                            
		}
		#endregion
		#endregion
	}
	#endregion
	#region 背景
	[Serializable()]
	internal class oggSerializableBackgroundFigure : oggSerializableBorderFigure
	{
		/// <summary>
		/// Fill colors and hatch pattern; the three flags start false, so a file without
		/// TRANSPARENT, USE_PATTERN or SHADOW leaves them off.
		/// </summary>
		public Color backColor; 
		public Color foreColor;
		public HatchStyle backStyle;
		public bool transparent = false;
		public bool useBackPattern = false;
		public bool shadow = false;
		public int shadowWidth;

		#region メイン処理
		#region シリアライズ
		/// <summary>
		/// XmlWriterを利用してファイルに出力
		/// </summary>
		/// <param name="writer"></param>
		public override void WriteElementXml(oggXmlWriter writer)
		{
			// Appends the seven fill and shadow elements after the border elements written by the
			// base call.
			base.WriteElementXml(writer);
			
			writer.Serialize(backColor, "BACKGROUND_COLOR");
			writer.Serialize(foreColor, "FOREGROUND_COLOR");
			writer.Serialize(backStyle, "BACKGROUND_STYLE");
			writer.Serialize(transparent, "TRANSPARENT");
			writer.Serialize(useBackPattern, "USE_PATTERN");
			writer.Serialize(shadow, "SHADOW");
			writer.Serialize(shadowWidth, "SHADOW_WIDTH");
		}
		/// <summary>
		/// XmlReaderで行単位に回す
		/// </summary>
		/// <param name="reader"></param>
		/// <remarks>エラー時にはExceptionをスローする</remarks>
		public override void ReadElementXml(oggXmlReader reader)
		{
			base.ReadElementXml(reader);
			// Matches the seven fill and shadow element names; each value is deserialized as the
			// type of the field it replaces.
			switch (reader.Name)
			{
				case "BACKGROUND_COLOR":
					backColor = (Color)reader.Deserialize(this.backColor.GetType());
					break;
				case "FOREGROUND_COLOR":
					foreColor = (Color)reader.Deserialize(this.foreColor.GetType());
					break;
				case "BACKGROUND_STYLE":
					backStyle = (HatchStyle)reader.Deserialize(this.backStyle.GetType());
					break;
				case "TRANSPARENT":
					transparent = (bool)reader.Deserialize(this.transparent.GetType());
					break;
				case "USE_PATTERN":
					useBackPattern = (bool)reader.Deserialize(this.useBackPattern.GetType());
					break;
				case "SHADOW":
					shadow = (bool)reader.Deserialize(this.shadow.GetType());
					break;
				case "SHADOW_WIDTH":
					this.shadowWidth = (int)reader.Deserialize(this.shadowWidth.GetType());
					break;
			}
		}
		#endregion
		#endregion
	}
	#endregion

	#region 文字
	[Serializable()]
	internal class oggSerializableTextFigure: oggSerializableBackgroundFigure
	{
		/// <summary>
		/// Starts as string.Empty rather than null because reading calls this.rtf.GetType(), which
		/// would throw a NullReferenceException on a null field.
		/// </summary>
		public string rtf = string.Empty;
		public Point textPosition;
		public int textWidth;
		public int textHeight;
		public StringAlignment vAlign;
		public int linespace;
		public int charspace;
		public int leftmargin;
		public int rightmargin;
		public int topmargin;
		public int bottommargin;
		public bool drawTextBorder;
		public Color textBorderColor;

		#region 処理プログラム
		#region シリアライズ
		/// <summary>
		/// XmlWriterを利用してファイルに出力
		/// </summary>
		/// <param name="writer"></param>
		public override void WriteElementXml(oggXmlWriter writer)
		{
			base.WriteElementXml(writer);
			// RTF text goes first, then the text box position, size, alignment, spacing, margins
			// and text border settings.
			writer.Serialize(rtf, "RTF");
		
			writer.Serialize(textPosition, "TEXT_POSITION");
			writer.Serialize(textWidth, "TEXT_WIDTH");
			writer.Serialize(textHeight, "TEXT_HEIGHT");
			writer.Serialize(vAlign, "VERTICAL_ALIGN");
			writer.Serialize(linespace, "LINE_SPACE");
			writer.Serialize(charspace, "CHAR_SPACE");
			writer.Serialize(leftmargin, "LEFT_MARGIN");
			writer.Serialize(rightmargin, "RIGHT_MARGIN");
			writer.Serialize(topmargin, "TOP_MARGIN");
			writer.Serialize(bottommargin, "BOTTOM_MARGIN");
			writer.Serialize(drawTextBorder, "DRAW_TEXTBORDER");
			writer.Serialize(textBorderColor, "TEXTBORDER_COLOR");
		}
		/// <summary>
		/// XmlReaderで行単位に回す
		/// </summary>
		/// <param name="reader"></param>
		/// <remarks>エラー時にはExceptionをスローする</remarks>
		public override void ReadElementXml(oggXmlReader reader)
		{
			base.ReadElementXml(reader);
			// Each case restores one text setting by name, so the order of elements within a
			// figure does not matter for this switch.
			switch (reader.Name)
			{
				case "RTF":
					this.rtf = (string)reader.Deserialize(this.rtf.GetType());
					break;
				case "TEXT_POSITION":
					this.textPosition = (Point)reader.Deserialize(this.textPosition.GetType());
					break;
				case "TEXT_WIDTH":
					this.textWidth = (int)reader.Deserialize(this.textWidth.GetType());
					break;
				case "TEXT_HEIGHT":
					this.textHeight = (int)reader.Deserialize(this.textHeight.GetType());
					break;
				case "VERTICAL_ALIGN":
					this.vAlign = (StringAlignment)reader.Deserialize(this.vAlign.GetType());
					break;
				case "LINE_SPACE":
					this.linespace = (int)reader.Deserialize(this.linespace.GetType());
					break;
				case "CHAR_SPACE":
					this.charspace = (int)reader.Deserialize(this.charspace.GetType());
					break;
				case "LEFT_MARGIN":
					this.leftmargin = (int)reader.Deserialize(this.leftmargin.GetType());
					break;
				case "RIGHT_MARGIN":
					this.rightmargin = (int)reader.Deserialize(this.rightmargin.GetType());
					break;
				case "TOP_MARGIN":
					this.topmargin = (int)reader.Deserialize(this.topmargin.GetType());
					break;
				case "BOTTOM_MARGIN":
					this.bottommargin = (int)reader.Deserialize(this.bottommargin.GetType());
					break;
				case "DRAW_TEXTBORDER":
					this.drawTextBorder = (bool)reader.Deserialize(this.drawTextBorder.GetType());
					break;
				case "TEXTBORDER_COLOR":
					this.textBorderColor = (Color)reader.Deserialize(this.textBorderColor.GetType());
					break;
			}
		}
		#endregion
		#endregion
	}
	#endregion
	#endregion
	#region 合成図形の基本
	#region 文字合成封入型
	/// <summary>
	/// Adds two line-control objects for text sizing; they are created with the figure so reading
	/// fills existing instances instead of needing new ones.
	/// </summary>
	[Serializable()]
	internal class oggSerializableSimpleFigure
		: oggSerializableTextFigure
	{
		//文字サイズ制御
		public oggSerializableFigureLineControl textLeftCtrl = new oggSerializableFigureLineControl();
		public oggSerializableFigureLineControl textRightCtrl = new oggSerializableFigureLineControl();

		#region 処理プログラム
		#region シリアライズ

		/// <summary>
		/// XmlWriterを利用してファイルに出力
		/// </summary>
		/// <param name="writer"></param>
		public override void WriteElementXml(oggXmlWriter writer)
		{
			base.WriteElementXml(writer);
			// Each control writes its own nested element under the name given here, and that name
			// is what the read switch below looks for.
			textLeftCtrl.WriteXml(writer, "TEXT_LEFT_CONTROL");
			textRightCtrl.WriteXml(writer, "TEXT_RIGHT_CONTROL");
		}
		/// <summary>
		/// XmlReaderで行単位に回す
		/// </summary>
		/// <param name="reader"></param>
		/// <remarks>エラー時にはExceptionをスローする</remarks>
		public override void ReadElementXml(oggXmlReader reader)
		{
			base.ReadElementXml(reader);
			switch (reader.Name)
			{
				// The matched control reads its nested content itself; this class only routes by
				// element name.
				case "TEXT_LEFT_CONTROL":
					textLeftCtrl.ReadXml(reader);
					break;
				case "TEXT_RIGHT_CONTROL":
					textRightCtrl.ReadXml(reader);
					break;
			}
		}
		#endregion
		#endregion
	}
	#endregion
	#region 吹き出し枠
	/// <summary>
	/// Balloon frame: adds the tail type and a free control point named END_CONTROL on top of the
	/// simple figure's data.
	/// </summary>
	[Serializable()]
	internal class oggSerializableBalloonFigure : oggSerializableSimpleFigure
	{
		public BalloonTailType tailType;
		public oggSerializableFigureFreeControl endCtrl = new oggSerializableFigureFreeControl();
		#region 処理プログラム
		#region シリアライズ

		/// <summary>
		/// XmlWriterを利用してファイルに出力
		/// </summary>
		/// <param name="writer"></param>
		public override void WriteElementXml(oggXmlWriter writer)
		{
			// END_CONTROL is written before TAIL_TYPE; the read switch matches by name, so the
			// order matters only for the file layout.
			base.WriteElementXml(writer);
			endCtrl.WriteXml(writer, "END_CONTROL");
			writer.Serialize(tailType, "TAIL_TYPE");
		}
		/// <summary>
		/// XmlReaderで行単位に回す
		/// </summary>
		/// <param name="reader"></param>
		/// <remarks>エラー時にはExceptionをスローする</remarks>
		public override void ReadElementXml(oggXmlReader reader)
		{
			base.ReadElementXml(reader);
			switch (reader.Name)
			{
				case "END_CONTROL":
					endCtrl.ReadXml(reader);
					break;
				// The tail type is cast from the deserialized object using the current field's
				// type.
				case "TAIL_TYPE":
					this.tailType = (BalloonTailType)reader.Deserialize(this.tailType.GetType());
					break;
			}
		}
		#endregion
		#endregion
	}
	#endregion
	#endregion
	#region 特殊
	#region 画像
	/// <summary>
	/// Image figure; it derives directly from oggSerializableFigure, so it carries no border, fill
	/// or text data.
	/// </summary>
	[Serializable()]
	internal class oggSerializableImageFigure : oggSerializableFigure
	{
		public oggImageBase64String imageBase64 = new oggImageBase64String(string.Empty);


		public oggSerializableImageFigure()
		{
			// The type is fixed at construction, so every instance, including one created while
			// loading, reports Image.
			this.FigureType = oggFigureType.Image;
		}


		#region シリアライズ
		/// <summary>
		/// XmlWriterを利用してファイルに出力
		/// </summary>
		/// <param name="writer"></param>
		public override void WriteElementXml(oggXmlWriter writer)
		{
			base.WriteElementXml(writer);
			// Only the string inside the wrapper is stored, as IMAGE_BASE64.
			writer.Serialize(imageBase64.imageBase64, "IMAGE_BASE64");
		}
		/// <summary>
		/// XmlReaderで行単位に回す
		/// </summary>
		/// <param name="reader"></param>
		/// <remarks>エラー時にはExceptionをスローする</remarks>
		public override void ReadElementXml(oggXmlReader reader)
		{
			base.ReadElementXml(reader);
			switch (reader.Name)
			{
				case "IMAGE_BASE64":
					// GetType is called on the current string, so the wrapper must hold a non-null
					// value when reading starts, which the string.Empty initializer ensures.
					this.imageBase64.imageBase64 = (string)reader.Deserialize(imageBase64.imageBase64.GetType());
					break;
			}
		}
		#endregion
	}
	#endregion    
	#endregion
	#region エクスポート
	#region 画像
	/// <summary>
	/// Wrapper that carries an image's Base64 text as a single public string field.
	/// </summary>
	[Serializable()]
	internal class oggImageBase64String
	{
		public string imageBase64 = string.Empty;

		/// <summary>
		/// Stores the given string as is, with no validation of its content.
		/// </summary>
		public oggImageBase64String(string base64String)
		{
			this.imageBase64 = base64String;
		}
	}
	#endregion
	#endregion
	#endregion
	#endregion
}

/*
 * Shows a figure's text in a RichTextBox that stays hidden until the user clicks it or editText is
 * called, and otherwise draws the text one character at a time on the canvas. updateString splits
 * the box's contents into runs of equal font, color and alignment. updateStringFigure measures
 * those runs into wrapped lines (columns) that record width, height, ascent, alignment and
 * character range. DrawString repeats the same wrapping and places each character with
 * getAlignPosition. restrictSelectUpdate silences the SelectionChanged handler while code moves
 * the selection, and saveSelection and loadSelection keep the user's selection across those moves.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace pelveRio
{
	internal abstract class oggTextFigure : oggBackgroundFigure, oggIHaveText
	{
		/// <summary>
		/// setting of the Paragraph format
		/// </summary>
		protected enum LineSpacingRule
		{
			LineSpaceSingle = 0,
			LineSpace1pt5 = 1,
			LineSpaceDouble = 2,
			LineSpaceAtLeast = 3,
			LineSpaceExactly = 4,
			LineSpaceMultiple = 5,
		};

		protected const float defaultFontSize = 20f;
		/// <summary>
		/// Used by changeLineSpace to send a PARAFORMAT2 structure to the box's window handle.
		/// </summary>
		[DllImport("user32", EntryPoint = "SendMessage", SetLastError = true)]
		private static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref PARAFORMAT2 lParam);
		/// <summary>
		/// WM_USER (0x0400) plus 71.
		/// </summary>
		const Int32 EM_SETPARAFORMAT = 0x0400 + 71;
		const UInt32 PFM_LINESPACING = 0x00000100;

		public oggRichTextBox rtbox;
		protected Point textPosition;
		protected int textWidth;
		protected int textHeight;
		protected StringAlignment vAlign;
		protected int linespace;
		protected int charspace;
		protected int leftmargin = 1;
		protected int rightmargin = 2;
		protected int topmargin = 1;
		protected int bottommargin = 5;
		protected bool drawTextBorder;
		protected Color textBorderColor = Color.Black;
		/// <summary>
		/// One entry per laid-out line, rebuilt from scratch by every updateStringFigure call;
		/// appriseFont and getAlignPosition read it.
		/// </summary>
		private List<oggColumn> columns = new List<oggColumn>();
		/// <summary>
		/// Runs of characters that share font, color and alignment, rebuilt by updateString.
		/// </summary>
		protected List<oggString> strings;
		/// <summary>
		/// Size limit passed to MeasureText; the TextWidth and TextHeight setters set it to the
		/// text area.
		/// </summary>
		protected Size propSize;
		/// <summary>
		/// Height of all laid-out lines from the first line's top to the last line's bottom,
		/// without the top margin.
		/// </summary>
		protected float stringHeight;
		/// <summary>
		/// DrawString overwrites this for each character, and updateStringFigure measures with
		/// whatever value it holds at that moment.
		/// </summary>
		protected TextFormatFlags flgs = TextFormatFlags.Bottom | TextFormatFlags.NoPadding;
		/// <summary>
		/// Selection saved by saveSelection so it can be put back after code selects single
		/// characters.
		/// </summary>
		protected int selectStart;
		protected int selectLength;
		/// <summary>
		/// RichTextBoxのTextChangedイベントを機能させるかどうかのフラグ
		/// </summary>
		protected bool restrictSelectUpdate;
		protected Font defaultFont;

		public oggTextFigure(Control parentCtrl, Point _pos, int _width, int _height)
			: base(parentCtrl, _pos, _width, _height)
		{
			rtbox = new oggRichTextBox();

			TextPosition = new Point(_pos.X, _pos.Y);
			TextWidth = width - 1;
			TextHeight = height;
			// Overwrites the value the TextWidth and TextHeight setters just stored, so measuring
			// is unbounded until the text size next changes.
			propSize = new Size(int.MaxValue, int.MaxValue);
			vAlign = StringAlignment.Center;
			strings = new List<oggString>();
			defaultFont = new Font(oggResourceManager.GetString("DefaultFontName"), defaultFontSize);

			rtbox.BorderStyle = BorderStyle.None;
			rtbox.Font = defaultFont;
			rtbox.BackColor = Color.White;
			rtbox.ScrollBars = RichTextBoxScrollBars.None;
			rtbox.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
			rtbox.HideSelection = false;
			rtbox.BackColor = Color.WhiteSmoke;
			rtbox.ContextMenuStrip = oggBroker.getRichTextContextMenu();
			// The default font and centered alignment are applied to the whole default text while
			// everything is selected.
			rtbox.SelectAll();
			rtbox.SelectionAlignment = HorizontalAlignment.Center;
			rtbox.Text = oggResourceManager.GetString("DefaultText");
			rtbox.SelectionFont = defaultFont;
			rtbox.Visible = false;

			// Applies single line spacing to the whole text and restores the selection.
			changeLineSpace(oggTextFigure.LineSpacingRule.LineSpaceSingle, 0);

			rtbox.SelectionLength = 0;

			rtbox.Leave += new EventHandler(rtbox_Leave);
			rtbox.LostFocus += new EventHandler(rtbox_LostFocus);
			rtbox.SelectionChanged += new EventHandler(rtbox_SelectionChanged);
			rtbox.Enter += new EventHandler(rtbox_Enter);

			rtbox.ContentsResized += new ContentsResizedEventHandler(rtbox_ContentsResized);
			rtbox.SelectionLength = 0;
			// The box is placed on the canvas control so it can appear over the figure when
			// editing starts.
			rtbox.Parent = parentCtrl;
			rtbox.Refresh();

			// Runs are built once the box holds its default text; the selection is then cleared
			// with the handler silenced.
			updateString();
			restrictSelectUpdate = true;
			rtbox.SelectionLength = 0;
			restrictSelectUpdate = false;

			recalcRTBoxPosition();

		}

		public override void Dispose()
		{
			base.Dispose();
			rtbox.Dispose();
			defaultFont.Dispose();
			strings.Clear();
			columns.Clear();
		}

		/// <summary>
		/// Serializeオブジェクトをやり取りするメソッド
		/// </summary>
		/// <param name="obj"></param>
		public override void CopySerialize(oggSerializableObject obj)
		{
			base.CopySerialize(obj);
			if (obj is oggSerializableTextFigure)
			{
				oggSerializableTextFigure sObj = (oggSerializableTextFigure)obj;
				// The RTF carries the text and its formatting; runs and columns are not stored and
				// are rebuilt on load.
				sObj.rtf = rtbox.Rtf;
				sObj.textPosition = textPosition;
				sObj.textWidth = textWidth;
				sObj.textHeight = textHeight;
				sObj.vAlign = vAlign;
				sObj.linespace = linespace;
				sObj.charspace = charspace;
				sObj.leftmargin = leftmargin;
				sObj.rightmargin = rightmargin;
				sObj.topmargin = topmargin;
				sObj.bottommargin = bottommargin;
				sObj.drawTextBorder = drawTextBorder;
				sObj.textBorderColor = textBorderColor;				
			}
		}

		/// <summary>
		/// Serializeオブジェクトをやり取りするメソッド
		/// </summary>
		/// <param name="obj"></param>
		public override void FromSerialize(oggSerializableObject obj)
		{
			base.FromSerialize(obj);
			if (obj is oggSerializableTextFigure)
			{
				oggSerializableTextFigure sObj = (oggSerializableTextFigure)obj;
				rtbox.Rtf = sObj.rtf;
				textPosition = sObj.textPosition;
				// The setters are used so the box width, box height and propSize follow the stored
				// values.
				TextWidth = sObj.textWidth;
				TextHeight = sObj.textHeight;
				vAlign = sObj.vAlign;
				linespace = sObj.linespace;
				charspace = sObj.charspace;
				leftmargin = sObj.leftmargin;
				rightmargin = sObj.rightmargin;
				topmargin = sObj.topmargin;
				bottommargin = sObj.bottommargin;
				drawTextBorder = sObj.drawTextBorder;
				textBorderColor = sObj.textBorderColor;

				// The stored text position is replaced by the figure position; oggSimpleFigure
				// moves it to its margin afterwards through updateMargin.
				TextPosition = Position;
				/// restrictSelectUpdateがfalseだとTextChanged、recalcRTBoxPositionが実行されてしまうため。
				restrictSelectUpdate = true;
				recalcRTBoxPosition();
				updateString();
				updateStringFigure();
				restrictSelectUpdate = false;
			}
		}

		/// <summary>
		/// クローンメソッド
		/// </summary>
		/// <param name="obj">クローンされるオブジェクト</param>
		protected override void Clone(oggObject obj)
		{
			base.Clone(obj);
			if (obj is oggTextFigure)
			{
				((oggTextFigure)obj).rtbox.Rtf = rtbox.Rtf;
				((oggTextFigure)obj).textPosition = textPosition;
				((oggTextFigure)obj).textWidth = textWidth;
				((oggTextFigure)obj).textHeight = textHeight;
				((oggTextFigure)obj).vAlign = vAlign;
				((oggTextFigure)obj).linespace = linespace;
				((oggTextFigure)obj).charspace = charspace;
				((oggTextFigure)obj).leftmargin = leftmargin;
				((oggTextFigure)obj).rightmargin = rightmargin;
				((oggTextFigure)obj).topmargin = topmargin;
				((oggTextFigure)obj).bottommargin = bottommargin;
				((oggTextFigure)obj).drawTextBorder = drawTextBorder;
				((oggTextFigure)obj).textBorderColor = textBorderColor;				
				
				((oggTextFigure)obj).propSize = propSize;
				((oggTextFigure)obj).selectStart = 0;
				((oggTextFigure)obj).selectLength = 0;
				((oggTextFigure)obj).updateString();
				((oggTextFigure)obj).updateStringFigure();
			}
		}

		public void FitToText(int maxWidth)
		{
			float fitWidth = 0f;
			float fitHeight = 0f;
			Width = maxWidth;
			updateString();
			updateStringFigure();
			for (int i = 0; i < columns.Count; i++)
			{
				if (fitWidth < columns[i].width + leftmargin + rightmargin)
				{
					fitWidth = columns[i].width + leftmargin + rightmargin;
				}
				fitHeight += columns[i].maxHeight;
			}
			Width = (int)Math.Ceiling(fitWidth);
			Height = (int)Math.Ceiling(fitHeight);
		}

		public override bool Click(Point pos)
		{
			// Any click inside the figure clears the saved and live selection and re-places the
			// box, but editing only starts when the click also lands inside the box's bounds.
			if (Contains(pos))
			{
				selectStart = 0;
				selectLength = 0;
				rtbox.SelectionLength = 0;
				recalcRTBoxPosition();
				if (!(rtbox.Visible))
				{
					if (rtbox.Bounds.Contains(pos))
					{
						rtbox.Visible = true;
						rtbox.Focus();
						if (rtbox.TextLength == 0)
						{
							rtbox.Text = "a";
							rtbox.Text = "";
						}
					}
				}
				return true;
			}
			return false;
		}

		public void editText()
		{
			if (!(rtbox.Visible))
			{
				rtbox.Visible = true;
				rtbox.Focus();
				if (rtbox.TextLength == 0)
				{
					rtbox.Text = "a";
					rtbox.Text = "";
				}
			}
		}

		public override bool MouseDown(Point pos)
		{
			// Hiding the box makes DrawText draw the text on the canvas while the figure is
			// pressed or dragged.
			rtbox.Visible = false;
			return base.MouseDown(pos);
		}

		public override void MouseUp()
		{
			// The figure may have moved or resized, so the box is placed again.
			recalcRTBoxPosition();
			base.MouseUp();
		}

		public override void LostFocus()
		{
			base.LostFocus();
			// Calls both handlers directly: the selection is saved first, and Update then rebuilds
			// runs and lines and reselects it.
			rtbox_LostFocus(this, new EventArgs());
			rtbox_Leave(this, new EventArgs());
			rtbox.Visible = false;
		}

		protected void rtbox_ContentsResized(object sender, ContentsResizedEventArgs e)
		{
			// Resizes the box to fit its content, one pixel taller, then centers it vertically in
			// the figure with recalcRTBoxPosition(Size).
			lock (rtbox)
			{
				/// ファイルの開いた直後にちらつく現象を防ぐ
				rtbox.StopPaint = true;
				try
				{
					rtbox.Height = e.NewRectangle.Height + 1;
					rtbox.Width = e.NewRectangle.Width;
				}
				finally
				{
					rtbox.Refresh();
					recalcRTBoxPosition(rtbox.Size);
					rtbox.StopPaint = false;
				}
			}
		}

		private void rtbox_SelectionChanged(object sender, EventArgs e)
		{
			// Only user-driven selection changes report the font; code-driven ones are silenced
			// through restrictSelectUpdate.
			if (!(restrictSelectUpdate))
			{
				appriseFont();
			}
		}

		void rtbox_Leave(object sender, EventArgs e)
		{
			// Rebuilds runs and lines when the box loses focus so the canvas drawing matches the
			// edited text.
			Update();
		}

		protected void rtbox_Enter(object sender, EventArgs e)
		{
		}

		private void rtbox_LostFocus(object sender, EventArgs e)
		{
			saveSelection();
		}

		private void saveSelection()
		{
			// Read back by loadSelection and by Update.
			selectStart = rtbox.SelectionStart;
			selectLength = rtbox.SelectionLength;
		}

		private void loadSelection()
		{
			rtbox.SelectionStart = selectStart;
			rtbox.SelectionLength = selectLength;
		}

		public void appriseFont()
		{
			int startPos; int endPos;
			oggHorizontalAlignment align = oggHorizontalAlignment.Empty;
			// With focus, the character range [startPos, endPos) is the selection, or for a bare
			// caret the character after it, or the one before it at the end of the text; with text
			// "abc" and the caret at 3, the range is 2 to 3.
			if (rtbox.Focused)
			{
				if (rtbox.SelectionLength == 0)
				{
					if (rtbox.SelectionStart < rtbox.Text.Length)
					{
						startPos = rtbox.SelectionStart; endPos = rtbox.SelectionStart + 1;
					}
					else
					{
						startPos = rtbox.SelectionStart - 1; endPos = rtbox.SelectionStart;
					}
				}
				else
				{
					startPos = rtbox.SelectionStart; endPos = rtbox.SelectionStart + rtbox.SelectionLength;
				}
				///カラムのアライン値を参照するようにしました。RTBoxの値を参照するだと、
				///ルーラーが反映されないのでかなりの力技をやらなくてはならなかったため。
				oggHorizontalAlignment colAlign;
				foreach (oggColumn col in columns)
				{
					colAlign = (oggHorizontalAlignment)Enum.Parse(typeof(oggHorizontalAlignment), col.align.ToString());
					// The alignment is that of every overlapping line when they all agree, None
					// when they differ, and Empty when no line overlaps.
					if (col.start < endPos && col.end >= startPos)
					{
						if (align == oggHorizontalAlignment.Empty)
						{
							align = colAlign;
						}
						else
						{
							if (align != colAlign) align = oggHorizontalAlignment.None;
						}
					}
				}
			}
			else
			{
				// Without focus, the box's own selection alignment is reported; Enum.Parse maps it
				// by member name.
				align = (oggHorizontalAlignment)Enum.Parse(typeof(oggHorizontalAlignment), rtbox.SelectionAlignment.ToString());
			}
			oggBroker.appriseFont(rtbox.SelectionFont, rtbox.SelectionColor, align);
		}

		/// <summary>
		/// recalcRTBoxPosition();は重いので画面更新はしすぎないようにしたほうが安全です。
		/// </summary>
		public void Update()
		{
			// Painting is stopped while runs and lines are rebuilt, and the saved selection is put
			// back even if rebuilding throws.
			rtbox.StopPaint = true;
			try
			{
				saveSelection();
				updateString();
				updateStringFigure();
			}
			finally
			{
				rtbox.Select(selectStart, selectLength);
				rtbox.StopPaint = false;
			}
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			DrawText(g);
		}

		public override void DrawImage(Graphics g)
		{
			base.DrawImage(g);
			DrawString(g);
		}

		/// <summary>
		/// The text is drawn on the canvas only when the box is hidden, since a visible box shows
		/// it instead.
		/// </summary>
		protected void DrawText(Graphics g)
		{
			if (!(rtbox.Visible))
			{
				DrawString(g);
			}
		}

		protected void DrawString(Graphics g)
		{
			// textPositionはキャンバス上の位置。WindowsのTextRendererは平行移動を使わないがMonoは使うので戻す
			g.ResetTransform();
			///全体として何番目の文字か
			int totalpos = 0;
			///カラムの何番目の文字か
			int columnpos = 0;
			updateStringFigure(g);
			Size textSize;
			Point pos = new Point(textPosition.X, textPosition.Y);
			Point offset;
			// Runs the same wrapping rule as updateStringFigure, shifted by textPosition.X, so the
			// lines here match the stored columns.
			Point oAlign = getAlignPosition(columnpos);
			foreach (oggString str in strings)
			{
				for (int i = 0; i < str.str.Length; i++)
				{
					flgs = TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding;
					textSize = TextRenderer.MeasureText(g, str.str.Substring(i, 1), str.font, propSize, flgs);
					// A break moves to the start of the next line and advances by that line's
					// height plus linespace.
					if (((pos.X + textSize.Width > textPosition.X + textWidth - leftmargin - rightmargin) || str.str.Substring(i, 1) == Environment.NewLine || str.str.Substring(i, 1) == "\n"))
					{
						oAlign = getAlignPosition(columnpos + 1);
						pos.X = textPosition.X;
						pos.Y += (int)columns[columnpos].maxHeight + linespace;
						// The character that starts a new line gets no baseline shift.
						offset = new Point((pos.X + oAlign.X), (pos.Y + oAlign.Y));
						columnpos++;
					}
					else
					{
						// Runs share a baseline: with a line ascent of 18 and a run ascent of 12,
						// the character is drawn 6 pixels lower.
						offset = new Point((pos.X + oAlign.X), (int)(pos.Y + oAlign.Y + columns[columnpos].maxAscent - (int)str.ascent));
					}

					// Outlined text fills the glyph path in the run color and strokes its edge in
					// textBorderColor; otherwise TextRenderer draws the character inside its
					// measured box.
					if (drawTextBorder)
					{
						oggGraphicsPath gpath = new oggGraphicsPath();
						gpath.AddString(str.str.Substring(i, 1), str.font.FontFamily, (int)str.font.Style, str.font.Height, offset, StringFormat.GenericDefault);
        
						SolidBrush sb = new SolidBrush(str.color);
						Pen p = new Pen(textBorderColor);
						g.FillPath(sb, gpath.GraphicsPath); //塗りつぶす
						g.DrawPath(p, gpath.GraphicsPath); //縁取り
						gpath.Dispose();
						sb.Dispose();
						p.Dispose();
					}
					else
					{
						TextRenderer.DrawText(g, str.str.Substring(i, 1), str.font, new Rectangle(offset.X, offset.Y, textSize.Width, textSize.Height), str.color, flgs);
					}

					// Each character advances by its measured width plus charspace.
					pos.X += textSize.Width + charspace;
					totalpos++;
				}
			}
		}

		protected void updateStringFigure()
		{
			// Needs Parent to create a Graphics for measuring.
			using (Graphics g = Parent.CreateGraphics())
			{
				updateStringFigure(g);
			}
		}

		protected void updateStringFigure(Graphics g)
		{
			float width, height;
			float maxHeight, maxAscent;
			PointF pos;
			Size textSize;
			HorizontalAlignment currAlign = HorizontalAlignment.Left;

			columns.Clear();
			maxAscent = maxHeight = 0f;
			stringHeight = 0f;
			// Lines are measured from x 0 and from the top margin, relative to the text area.
			pos = new Point(0, topmargin);
			width = 0f;
			height = 0f;
			// The local width holds the first character index of the current line and height
			// counts the characters seen so far; both become the line's character range.
			foreach (oggString str in strings)
			{
				for (int i = 0; i < str.str.Length; i++)
				{
					currAlign = str.align;
					textSize = TextRenderer.MeasureText(g, str.str.Substring(i, 1), str.font, propSize, flgs);
					if (maxAscent < str.ascent)
					{
						// A newline raises the line's ascent and height only while they are still
						// 0, so an empty line gets its height from its newline alone.
						if ((str.str.Substring(i, 1) != Environment.NewLine && str.str.Substring(i, 1) != "\n") || maxAscent == 0)
						{
							maxAscent = str.ascent;
						}
					}
					if (maxHeight < textSize.Height)
					{
						if ((str.str.Substring(i, 1) != Environment.NewLine && str.str.Substring(i, 1) != "\n") || maxHeight == 0)
						{
							maxHeight = textSize.Height;
						}
					}
					if ((pos.X + textSize.Width > textWidth - leftmargin - rightmargin) || str.str.Substring(i, 1) == Environment.NewLine || str.str.Substring(i, 1) == "\n")
					{
						// For "ab\ncd", the newline at index 2 closes a line covering 0 to 2, and
						// the next line starts at index 3.
						columns.Add(new oggColumn(pos.X, maxHeight, maxAscent, currAlign, width, height));
						pos.X = 0;
						pos.Y += maxHeight + linespace;
						width = height + 1;
						if (str.str.Substring(i, 1) == Environment.NewLine || str.str.Substring(i, 1) == "\n")
						{
							maxAscent = 0f;
							maxHeight = 0f;
						}
						else
						{
							// A wrapped line starts with the breaking character's run ascent and
							// font height; a newline starts from 0.
							maxAscent = str.ascent;
							maxHeight = str.font.Height;
						}
					}
					pos.X += textSize.Width + charspace;
					height++;
				}
			}
			stringHeight = pos.Y + maxHeight - topmargin;
			// The last line always ends at the final character, and at least one line exists even
			// for empty text.
			columns.Add(new oggColumn(pos.X, maxHeight, maxAscent, currAlign, width, rtbox.Text.Length - 1));
		}

		protected void recalcRTBoxPosition()
		{
			// Silences the selection handler, rebuilds through Update, then sets the box top from
			// the first line's vertical offset and the box height from stringHeight before
			// restoring the selection.
			restrictSelectUpdate = true;
			rtbox.StopPaint = true;
			saveSelection();
			Update();
			Point oAlign = getAlignPosition(0);
			rtbox.Top = position.Y + oAlign.Y;
			rtbox.Height = (int)Math.Ceiling(stringHeight);
			loadSelection();
			/// ファイルの開いた直後にちらつく現象を防ぐ
			rtbox.StopPaint = false;
			restrictSelectUpdate = false;
		}

		protected void recalcRTBoxPosition(Size s)
		{
			// Content taller than the figure pins the box to the top; otherwise it is centered:
			// height 100 and content 40 give Top = Y + 30.
			if (height < s.Height)
			{
				rtbox.Top = position.Y;
			}
			else
			{
				rtbox.Top = position.Y + (height - s.Height) / 2;
			}
		}

		private Point getAlignPosition(int col)
		{
			// Past the last line (0, 0) is returned, which DrawString gets when it steps beyond
			// the final column.
			if (col >= columns.Count) return new Point(0, 0);
			int atX;
			switch (columns[col].align)
			{
				case HorizontalAlignment.Left:
					atX = leftmargin;
					break;
				case HorizontalAlignment.Center:
					// Width 100 and line width 41 give ceil(29.5) - 1 = 29.
					atX = (int)Math.Ceiling((textWidth - columns[col].width) / 2.0) - 1;
					break;
				case HorizontalAlignment.Right:
					atX = textWidth - (int)Math.Ceiling(columns[col].width) - rightmargin;
					break;
				default:
					atX = leftmargin;
					break;
			}

			int atY;
			switch (vAlign)
			{
				case StringAlignment.Near:
					atY = topmargin;
					break;
				case StringAlignment.Center:
					// Text height 80 and content 30 give 25; a negative result falls back to the
					// top margin.
					atY = textHeight / 2 - (int)Math.Ceiling(stringHeight) / 2;
					if (atY < 0) atY = topmargin;
					break;
				case StringAlignment.Far:
					atY = textHeight - (int)Math.Ceiling(stringHeight);
					break;
				default:
					atY = topmargin;
					break;
			}
			return new Point(atX, atY);
		}

		protected void updateString()
		{
			// Selects each character in turn and starts a new run whenever font, color or
			// alignment changes; "aaBB" with bold BB gives two runs. The previous
			// restrictSelectUpdate value is restored, so an outer caller's silencing survives, and
			// the selection is left on the last character for callers to restore.
			strings.Clear();
			bool restrict = restrictSelectUpdate;
			restrictSelectUpdate = true;

			try
			{
				// Mono: 空の文字列では選択の書式を読めない
				if (rtbox.TextLength == 0) return;
				rtbox.Select(0, 1);
				oggString nowString = new oggString(rtbox.SelectedText, rtbox.SelectionColor, rtbox.SelectionFont, rtbox.SelectionAlignment);
				for (int i = 1; i < rtbox.TextLength; i++)
				{
					rtbox.Select(i, 1);
					if (!isFontEqual(nowString.font, rtbox.SelectionFont) || !isColorEqual(nowString.color, rtbox.SelectionColor) || nowString.align != rtbox.SelectionAlignment)
					{
						strings.Add(nowString);
						nowString = new oggString(rtbox.SelectedText, rtbox.SelectionColor, rtbox.SelectionFont, rtbox.SelectionAlignment);
					}
					else
					{
						nowString.str += rtbox.SelectedText;
					}
				}
				strings.Add(nowString);
			}
			finally
			{
				restrictSelectUpdate = restrict;
			}
		}

		/// <summary>行間調整</summary>
		/// <param name="rule">LS_SINGLE, LS_1pt5_LINE, LS_DOUBLE, LS_AT_LEAST, LS_EXACTLY, LS_MULTIPLE からどれか</param> 
		/// <param name="spacing">再度、行間の値をTwip値で指定する。負値でも正値でも設定可能。</param> 
		private void changeLineSpace( oggTextFigure.LineSpacingRule rule, int spacing )
		{
			int keepIndex, keepLength;
			// Only the line spacing bit is set in the mask, so other paragraph settings are left
			// as they are.
			int cbPF = Marshal.SizeOf(typeof(PARAFORMAT2));
			PARAFORMAT2 pf = new PARAFORMAT2();

			pf.cbSize = (uint)cbPF;
			pf.dwMask |= PFM_LINESPACING;
			pf.bLineSpacingRule = (byte)rule;
			pf.dyLineSpacing = spacing;

			keepIndex = rtbox.SelectionStart;
			keepLength = rtbox.SelectionLength;
			// The format is applied to every paragraph, then the caller's selection is put back.
			rtbox.SelectAll();
			SendMessage(rtbox.Handle, EM_SETPARAFORMAT, IntPtr.Zero, ref pf);
			rtbox.Select(keepIndex, keepLength);
		}

		public void replaceFont(Font font)
		{
			int keepselect = rtbox.SelectionStart;
			int keeplength = rtbox.SelectionLength;
			rtbox.StopPaint = true;
			try
			{
				// With no selection the font goes to the whole text; the original caret and
				// selection are then restored.
				if (keeplength == 0)
				{
					rtbox.SelectAll();
				}
				rtbox.SelectionFont = font;
			}
			finally
			{
				rtbox.Select(keepselect, keeplength);
				rtbox.StopPaint = false;
			}
			Update();
		}

		private bool isFontEqual(Font f1, Font f2)
		{
			// A null font never matches, so an unreadable font always starts a new run; only name,
			// style and size are compared.
			if (f1 == null || f2 == null) return false;
			if (f1.Name != f2.Name) return false;
			if (f1.Style != f2.Style) return false;
			if (f1.Size != f2.Size) return false;
			return true;
		}

		private bool isColorEqual(Color c1, Color c2)
		{
			// Compares ARGB values alone, so a named color and an unnamed one with the same
			// components count as equal.
			if (c1.A == c2.A && c1.R == c2.R && c1.G == c2.G && c1.B == c2.B)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public override Point Position
		{
			get
			{
				return base.Position;
			}

			set
			{
				// The text area moves by the same offset as the figure, which keeps any margin set
				// by a subclass.
				int dx = value.X - position.X, dy = value.Y - position.Y;
				base.Position = value;
				TextPosition = new Point(TextPosition.X + dx, TextPosition.Y + dy);
			}
		}

		public Point TextPosition
		{
			get
			{
				return textPosition;
			}
			set
			{
				textPosition = value;
				// Moves the edit box together with the text.
				rtbox.Location = value;
			}
		}

		public int TextWidth
		{
			get
			{
				return textWidth;
			}
			set
			{
				textWidth = value;
				rtbox.Width = value;
				propSize = new Size(textWidth, textHeight);
			}
		}

		public int TextHeight
		{
			get
			{
				return textHeight;
			}
			set
			{
				textHeight = value;
				rtbox.Height = value;
				propSize = new Size(textWidth, textHeight);
			}
		}

		public FontFamily FontFamily
		{
			get
			{
				return rtbox.SelectionFont.FontFamily;
			}
			set
			{
				int keepselect = rtbox.SelectionStart;
				int keeplength = rtbox.SelectionLength;
				rtbox.StopPaint = true;
				try
				{
					int from, to;
					// With selecting set and a selection, only the selected characters change;
					// otherwise every character does. Each character keeps its own size and style.
					if (selecting && keeplength > 0)
					{
						from = keepselect;
						to = keepselect + keeplength;
					}
					else
					{
						from = 0;
						to = rtbox.Text.Length;
					}
					for (int i = from; i < to; i++)
					{
						rtbox.Select(i, 1);
						rtbox.SelectionFont = new Font(value, rtbox.SelectionFont.Size, rtbox.SelectionFont.Style);
					}
				}
				finally
				{
					rtbox.Select(keepselect, keeplength);
					rtbox.StopPaint = false;
				}
				Update();
			}
		}

		public float FontSize
		{
			get
			{
				return rtbox.SelectionFont.Size;
			}
			set
			{
				int keepselect = rtbox.SelectionStart;
				int keeplength = rtbox.SelectionLength;
				rtbox.StopPaint = true;
				try
				{
					int from, to;
					if (selecting && keeplength > 0)
					{
						from = keepselect;
						to = keepselect + keeplength;
					}
					else
					{
						from = 0;
						to = rtbox.Text.Length;
					}
					for (int i = from; i < to; i++)
					{
						rtbox.Select(i, 1);
						rtbox.SelectionFont = new Font(rtbox.SelectionFont.FontFamily, value, rtbox.SelectionFont.Style);
					}
				}
				finally
				{
					rtbox.Select(keepselect, keeplength);
					rtbox.StopPaint = false;
				}
				// Character heights change with size, so the box is placed again before
				// rebuilding.
				recalcRTBoxPosition();
				Update();
			}
		}

		public FontStyle FontStyle
		{
			get
			{
				return rtbox.SelectionFont.Style;
			}
			set
			{
				int keepselect = rtbox.SelectionStart;
				int keeplength = rtbox.SelectionLength;
				rtbox.StopPaint = true;
				try
				{
					int from, to;
					if (selecting && keeplength > 0)
					{
						from = keepselect;
						to = keepselect + keeplength;
					}
					else
					{
						from = 0;
						to = rtbox.Text.Length;
					}
					for (int i = from; i < to; i++)
					{
						rtbox.Select(i, 1);
						// XOR toggles the given style bits per character: applying Bold to bold
						// text makes it regular, and mixed text flips each character.
						rtbox.SelectionFont = new Font(rtbox.SelectionFont, rtbox.SelectionFont.Style ^ value);
					}
				}
				finally
				{
					rtbox.Select(keepselect, keeplength);
					rtbox.StopPaint = false;
				}
				Update();
			}
		}

		public Font Font
		{
			// Null marks a selection whose characters differ in font.
			get { return readSelection<Font>(delegate { return rtbox.SelectionFont; }, isFontEqual, null); }
		}

		/// <summary>
		/// 選択範囲の書式。Monoは書式を変えた後に残る長さ0の区切りで範囲の書式をnullや空にするので、一文字ずつ読んで同じならその書式にする
		/// </summary>
		private T readSelection<T>(Func<T> read, Func<T, T, bool> equal, T mixed)
		{
			T value = read();
			// Returns the first read unless it equals the mixed marker on Mono with a non-empty
			// selection; then each character is read, stopping early once two differ. "ab" both in
			// Arial gives Arial; different fonts give the marker.
			if (!Equals(value, mixed) || Type.GetType("Mono.Runtime") == null || rtbox.SelectionLength == 0) return value;
			int start = rtbox.SelectionStart, length = rtbox.SelectionLength;
			bool restrict = restrictSelectUpdate;
			restrictSelectUpdate = true;
			try
			{
				rtbox.Select(start, 1);
				value = read();
				for (int i = start + 1; i < start + length && !Equals(value, mixed); i++)
				{
					rtbox.Select(i, 1);
					if (!equal(value, read())) value = mixed;
				}
			}
			finally
			{
				rtbox.Select(start, length);
				restrictSelectUpdate = restrict;
			}
			return value;
		}

		public Color TextColor
		{
			get
			{
				// Color.Empty marks a selection whose characters differ in color.
				return readSelection<Color>(delegate { return rtbox.SelectionColor; }, isColorEqual, Color.Empty);
			}
			set
			{
				int keepselect = rtbox.SelectionStart;
				int keeplength = rtbox.SelectionLength;
				rtbox.StopPaint = true;
				try
				{
					int from, to;
					if (selecting && keeplength > 0)
					{
						from = keepselect;
						to = keepselect + keeplength;
					}
					else
					{
						from = 0;
						to = rtbox.Text.Length;
					}
					for (int i = from; i < to; i++)
					{
						rtbox.Select(i,1);
						rtbox.SelectionColor = value;
					}
				}
				finally
				{
					rtbox.Select(keepselect, keeplength);
					rtbox.StopPaint = false;
				}
				Update();
			}
		}

		public bool DrawTextBorder
		{
			get
			{
				return drawTextBorder;
			}
			set
			{
				drawTextBorder = value;
			}
		}

		public Color TextBorderColor
		{
			get
			{
				return textBorderColor;
			}
			set
			{
				textBorderColor = value;
			}
		}

		public oggHorizontalAlignment oggHorizontalAlignment
		{
			get 
			{
				return (oggHorizontalAlignment)Enum.Parse(typeof(oggHorizontalAlignment), rtbox.SelectionAlignment.ToString());
			}
			set
			{
				// Without an active edit the alignment goes to the whole text.
				if (!(selecting && rtbox.Visible))
				{
					rtbox.SelectAll();
				}
				// None and Empty, the markers appriseFont reports for mixed or missing alignment,
				// are not applied, but runs are still rebuilt and the font reported.
				if (value != oggHorizontalAlignment.None && value != oggHorizontalAlignment.Empty)
				{
					rtbox.SelectionAlignment = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), value.ToString());
				}
				Update();
				appriseFont();
			}
		}

		public HorizontalAlignment HorizontalAlignment
		{
			get
			{
				return rtbox.SelectionAlignment;
			}
			set
			{
				if (!(selecting && rtbox.Visible))
				{
					rtbox.SelectAll();
				}
				rtbox.SelectionAlignment = value;
				Update();
				appriseFont();
			}
		}

		public string Text 
		{
			get { return rtbox.Text; }
			set
			{
				rtbox.Text = value;
				// Runs are rebuilt for the new text, then the box is placed again, which rebuilds
				// lines through Update.
				updateString();
				recalcRTBoxPosition();
			}
		}

		public string RTF
		{
			get { return rtbox.Rtf; }
			set { rtbox.Rtf = value; }
		}

		public RichTextBox RichTextBoxControl
		{
			get
			{
				// Returns the box only during an active edit, and null otherwise.
				if (selecting && rtbox.Visible)
				{
					return rtbox;
				}
				else
				{
					return null;
				}
			}

		}

		public override int Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				// The text area width follows the figure width.
				TextWidth = value;
				base.Width = value;
			}
		}

		public override int Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				TextHeight = value;
				base.Height = value;
			}
		}

		public override Size Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				// The text area grows by the same amounts as the figure, so a margin set by a
				// subclass stays: growing from 100 to 120 wide adds 20 to TextWidth.
				int sw = value.Width - width, sh = value.Height - height;
				TextWidth += sw;
				TextHeight += sh;
				base.Size = value;
			}
		}

		internal RichTextBox RichTextBox
		{
			get { return rtbox; }
		}
	}
}

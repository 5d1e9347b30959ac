/*
 * A RichTextBox that can hold back painting while flagged. It also works around Mono's different
 * handling of wrapped lines and trailing paragraph marks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelveRio {
	/// <summary>
	/// Summary description for RichTextBox.
	/// </summary>
	class oggRichTextBox : RichTextBox{
		private const int WM_PAINT   = 0x000F;
		private const int WM_NOTIFY  = 0x204e;

		private bool		stopPaint;

		public oggRichTextBox () : base () {
			WordWrap = Type.GetType("Mono.Runtime") == null;	// Monoは折り返した行の段落書式を読むと例外になる
			ResetSelection ();
		}

		protected override void WndProc(ref Message m) {
			switch (m.Msg) {
			case WM_PAINT:
			case WM_NOTIFY:
				// While stopPaint is set, paint and notify messages are dropped instead of being
				// passed on.
				if (!stopPaint){
					base.WndProc (ref m);
				}
				break;
			default:
				base.WndProc (ref m);				// これがなければ、他のメッセージ処理まで介入してしまう。
				break;
			}
		}

		protected override void OnLeave (EventArgs e) {
			base.OnLeave (e);
		}

		protected void ResetSelection () {
			stopPaint = true;
			// Painting is held back while the caret moves to the start. The finally block clears
			// the flag even if Select throws.
			try{
				Select (0,0);
			} finally {
				stopPaint = false;
			}
		}

		// Monoは最後の段落の\parも改行として読むので、Windowsと同じく読まないようにする
		public new string Rtf {
			get { return base.Rtf; }
			set {
				int i = value.LastIndexOf ("\\par");
				// Example: on Mono, text ending in \par\r\n} loses that final \par, while a \pard
				// followed by more text is kept.
				if (Type.GetType ("Mono.Runtime") != null && i >= 0 && value.Substring (i + 4).Trim ('}', '\r', '\n', ' ', '\0') == "") {
					value = value.Remove (i, 4);
				}
				base.Rtf = value;
			}
		}

		// ダミークリック
		public void OnMouseClick(Point pos) {
			OnMouseClick (new MouseEventArgs (MouseButtons.Left, 1, pos.X, pos.Y, 0));
		}

		public bool StopPaint {
			get { return stopPaint; }
			set { stopPaint = value; }
		}
	}
}

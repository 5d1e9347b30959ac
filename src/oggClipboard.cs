/*
 * Moves drawing aggregations to and from the clipboard through Win32 calls. SetMetafile draws the
 * aggregation into an enhanced metafile. It puts that picture on the clipboard next to a
 * binary-serialized copy stored under a registered custom format. On Mono it stores only the
 * serialized stream. GetEnhMetafileOnClipboard reads an enhanced metafile picture back, and
 * DeserializeStream turns a stream back into a serializable aggregation.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;			//Windows API呼び出しで使います
using System.Windows.Forms;
using System.IO;

namespace pelveRio
{
	class oggClipboard
	{
		const int CF_ENHMETAFILE = 14;			//タイプ定義 拡張メタファイル用

		[DllImport("gdi32.dll")]					//拡張メタファイルのデータを結合し、コピーを生成するWindows API
		static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, IntPtr hNULL);

		[DllImport("user32.dll")]					//クリップボードをアクセスさせるWindows API
		private static extern bool OpenClipboard(IntPtr hWndNewOwner);

		[DllImport("user32.dll")]					//クリップボード上のデータフォーマットを取得するWindows API
		private static extern int IsClipboardFormatAvailable(int wFormat);

		[DllImport("user32.dll")]					//クリップボードからデータを取得するWindows API
		static extern IntPtr GetClipboardData(int wFormat);

		[DllImport("user32.dll")]					//クリップボードをクローズするWindows API
		private static extern int CloseClipboard();

		[DllImport("user32.dll")]					//クリップボードに入っているデータを削除するWindows API
		private static extern bool EmptyClipboard();

		[DllImport("user32.dll")]					//クリップボードにデータを登録するWindows API
		static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);

		[DllImport("gdi32.dll")]					//拡張メタファイルを削除するWindows API
		[return: MarshalAs(UnmanagedType.Bool)]
		static extern bool DeleteEnhMetaFile(IntPtr hemf);

		[DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		static extern uint RegisterClipboardFormat(string format);

		/// <summary>
		/// Returns null if the clipboard cannot be opened or has no enhanced metafile. The finally
		/// block closes the clipboard whenever it was opened.
		/// </summary>
		public static Metafile GetEnhMetafileOnClipboard(IntPtr hWnd)
		{
			Metafile ret = null;

			//クリップボードをアクセスする
			if (OpenClipboard(hWnd) == true)
			{
				try
				{
					//クリップボードにオブジェクトがあるかどうか調べる
					if (IsClipboardFormatAvailable(CF_ENHMETAFILE) != 0)
					{
						//クリップボードからデータを取得する
						IntPtr hEmf = GetClipboardData(CF_ENHMETAFILE);
						//データはクリップボードのものなので、複製をメタファイルに変換する
						ret = new Metafile(CopyEnhMetaFile(hEmf, IntPtr.Zero), true);
					}
				}
				finally
				{
					//クリップボードとのリンクを閉じる
					CloseClipboard();
				}
			}

			return ret;
		}

		/// <param name="form">追加部分として使うフォーム</param>
		public static void SetMetafile(Form form, oggAggregation obj, string formatName)
		{
			// Monoにはメタファイルとuser32のクリップボードが無いので、貼り付けが読む図形のデータだけを渡す
			if (Type.GetType("Mono.Runtime") != null)
			{
				MemoryStream data = new MemoryStream();
				new BinaryFormatter().Serialize(data, obj.ToSerialize());
				// The stream is rewound so a reader of the clipboard data starts at the first
				// serialized byte.
				data.Position = 0;
				Clipboard.SetDataObject(new DataObject(formatName, data));
				return;
			}
			using (Graphics gr = form.CreateGraphics())
			{
				// The form's device context is the reference used for the resolution of the
				// recorded metafile.
				IntPtr hDC = gr.GetHdc();
				oggSerializableAggregation sobj = obj.ToSerialize();
				RectangleF drawBounds = obj.ImageBounds;

				uint w = RegisterClipboardFormat(formatName);

				//クリップボード用のメタファイルを作成する
				Metafile metafileForClipboard = new Metafile(hDC, drawBounds, MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
				gr.ReleaseHdc(hDC);
				gr.Dispose();

				Graphics g2 = Graphics.FromImage(metafileForClipboard);
				g2.PageUnit = GraphicsUnit.Pixel;
				// The Graphics is flushed and disposed after drawing, so the recording is finished
				// before the handle is taken.
				obj.DrawImage(g2);

				g2.Flush();
				g2.Dispose();

				//オブジェクトを描画したメタファイルのハンドルを取得する
				IntPtr hMetaFile = metafileForClipboard.GetHenhmetafile();

				// A zero handle skips all clipboard work; the metafile is still disposed below.
				if (hMetaFile.Equals(new IntPtr(0)) == false)
				{
					//メタファイルをコピーする
					IntPtr hemfClipboard = CopyEnhMetaFile(hMetaFile, new IntPtr(0));

					//コピーしたメタファイルが正しくアクセス出来たかどうか判定する
					if (hemfClipboard.Equals(new IntPtr(0)) == false)
					{
						//クリップボードをアクセスする
						if ((OpenClipboard(form.Handle) == true) && (EmptyClipboard() == true))
						{
							IntPtr hWnd;
							hWnd = SetClipboardData(CF_ENHMETAFILE, hemfClipboard);

							using (MemoryStream ms = new MemoryStream())
							{
								BinaryFormatter serializer = new BinaryFormatter();
								serializer.Serialize(ms, sobj);

								byte[] b;
								// The serialized bytes are copied one at a time into a global
								// memory block that matches the stream length, then set under the
								// registered format id w.
								int bytes = (int)ms.Length;
								IntPtr hMem;

								b = ms.ToArray();
								hMem = Marshal.AllocHGlobal(bytes);
								for (int i = 0; i < ms.Length; i++)
								{
									Marshal.WriteByte(hMem, i, b[i]);
								}

								hWnd = SetClipboardData(w, hMem);
							}

							//クリップボードをクローズする
							CloseClipboard();
						}
					}

					//メタファイルを削除する
					DeleteEnhMetaFile(hMetaFile);
				}

				metafileForClipboard.Dispose();
			}
		}

		/// <summary>
		/// The stream must be positioned at the start of the serialized aggregation. The cast
		/// throws if the data is of another type.
		/// </summary>
		public static oggSerializableAggregation DeserializeStream(MemoryStream ms)
		{
			BinaryFormatter deserializer = new BinaryFormatter();
			return (oggSerializableAggregation)(deserializer.Deserialize(ms));
		}
	}
}

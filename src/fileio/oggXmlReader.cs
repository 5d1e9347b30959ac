/*
 * Loads a saved drawing from XML into a child panel in two passes. An XmlDocument pass only counts
 * the figure entries to size the progress bar. A streaming XmlReader pass is then driven by
 * oggSerializablePanel.ReadXml, which calls back into this object's wrapper methods. The reader
 * field is set only inside Load's using block, so Read, GetAttribute, Deserialize and the others
 * work only during that ReadXml call.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;

namespace pelveRio
{
	/// <summary>
	/// xmlファイルを読み込むためのクラス
	/// </summary>
	internal class oggXmlReader
	{
		private XmlReader reader;

		public oggXmlReader()
		{
		}

		/// <summary>
		/// ファイルを読み込みキャンバスの中身と置き換える
		/// </summary>
		/// <param name="fileName">読み込むファイルのパス</param>
		public bool Load(string fileName, oggChildPanel panel)
		{
			//エラー出力用文字列
			string message = string.Empty;

			oggSerializablePanel newPanel = new oggSerializablePanel();

			//一旦取りこんで、何個ロードしなきゃならんか調べとく
			int count = 0;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(fileName);
				foreach (XmlNode node in doc)
				{
					// Looks for the top-level element named after the product and takes the child
					// count of its FIGURES element; if neither is found, count stays 0.
					if (node.NodeType == XmlNodeType.Element && node.Name == oggAssembly.AssemblyProduct)
					{
						foreach (XmlNode parsenode in node)
						{
							if (parsenode.NodeType == XmlNodeType.Element && parsenode.Name == "FIGURES")
							{
								count = parsenode.ChildNodes.Count;
							}
						}
					}
				}
			}
			catch (XmlException ex)
			{
				// Parse and file-access failures are reported before the progress bar opens, so
				// Load returns false here without reaching the finally block below.
				oggBroker.ShowErrorMessage(oggResourceManager.GetString("XmlErrorCaption") + " " + Path.GetFileName(fileName), ex);
				return false;
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
			{
				//ファイルが無い、読めない
				oggBroker.ShowErrorMessage(oggResourceManager.GetString("FileErrorCaption") + " " + Path.GetFileName(fileName), ex);
				return false;
			}

			XmlReaderSettings settings = new XmlReaderSettings();
			settings.IgnoreWhitespace = true;
			settings.IgnoreComments = true;

			try
			{
				using (reader = XmlReader.Create(fileName, settings))
				{
					//ドキュメントローカリティを適切な位置まで移動
					reader.ReadToFollowing(oggAssembly.AssemblyProduct);
					//いよいよもってロードしている最中という題目でプログレスを起こす
					oggBroker.StartProgressBar(count, oggResourceManager.GetString("Loading"));

					//シリアライズ開始
					newPanel.ReadXml(this);

					//得られたインスタンスがうまく動くように、各フィールドをいじる
					panel.Deserialize(newPanel);
					// Set only on success; the catch replaces it with an error text, and the
					// finally passes whichever message applies when closing the progress bar.
					message = oggResourceManager.GetString("Complete");
				}
			}
			catch (Exception ex)
			{
				oggBroker.ShowErrorMessage(oggResourceManager.GetString("UnexpectedCaption") + " " + Path.GetFileName(fileName), ex);
				message = oggResourceManager.GetString("ErrorCaption");
				return false;
			}
			finally
			{
				oggBroker.CloseProgressBar(message);
			}
			return true;
		}

		/// <summary>
		/// Readerのメソッドをそのまま呼び出す
		/// </summary>
		/// <returns>次のノードを読めたかどうか</returns>
		public bool Read()
		{
			return reader.Read();
		}

		/// <summary>
		/// 現在のノードが指定エレメントであることを確かめて次へ進む
		/// </summary>
		/// <param name="name">エレメント名</param>
		public void ReadStartElement(string name)
		{
			reader.ReadStartElement(name);
		}

		/// <summary>
		/// 属性を獲得する
		/// </summary>
		/// <param name="name">属性名</param>
		/// <returns>その属性に結びついている値</returns>
		public string GetAttribute(string name)
		{
			return reader.GetAttribute(name);
		}

		/// <summary>
		/// 同階層にある指定エレメントまで読み進める
		/// </summary>
		/// <param name="name">エレメント名</param>
		public bool ReadToNextSibling(string name)
		{
			return reader.ReadToNextSibling(name);
		}

		/// <summary>
		/// 同階層にあるPropertyエレメントまで読み進める
		/// </summary>
		public bool ReadToNextProperty()
		{
			return reader.ReadToNextSibling("PROPERTY");
		}

		/// <summary>
		/// Readerに現在セットされている要素をデシリアライズする
		/// </summary>
		/// <param name="type">予想される型</param>
		/// <returns>Xmlから生成された型</returns>
		public object Deserialize(Type type)
		{
			// Steps from the element's start tag into its content, so the serializer or the Color
			// branch below starts at the first child node.
			reader.Read();

			XmlSerializer serializer = new XmlSerializer(type);

			if (type == typeof(Color))
			{
				// Color is read as four consecutive text values in A, R, G, B order; a value that
				// fails to parse becomes 0, so values 255, abc, 0, 0 give A=255, R=0, G=0, B=0.
				string value = reader.ReadString();
				int a, r, g, b;

				int.TryParse(value, out a);
				reader.Read();
				value = reader.ReadString();
				int.TryParse(value, out r);
				reader.Read();
				value = reader.ReadString();
				int.TryParse(value, out g);
				reader.Read();
				value = reader.ReadString();
				int.TryParse(value, out b);

				reader.Read();
				return Color.FromArgb(a, r, g, b);
			}

			return serializer.Deserialize(reader);
		}

		/// <summary>
		/// 現在読んでいる要素の名前
		/// </summary>
		public string Name
		{
			get
			{
				// PROPERTY elements are reported by their Name attribute, so callers see the
				// property's own name in place of the shared tag.
				if (reader.Name == "PROPERTY")
				{
					return reader.GetAttribute("Name");
				}
				return reader.Name;
			}
		}

		/// <summary>
		/// 現在読んでいる要素のノードタイプ
		/// </summary>
		public XmlNodeType NodeType
		{
			get
			{
				return reader.NodeType;
			}
		}
	}
}

/*
 * Writes a drawing panel to an indented XML file. Save writes a root element named after the
 * product with a Version attribute, then passes itself to the panel's serializable form. That form
 * calls back into WriteStartElement, WriteAttribute, WriteEndElement and Serialize to emit its
 * contents. Every helper uses the writer field, so they only work while Save runs.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;

namespace pelveRio
{
	/// <summary>
	/// xmlファイルに書き出すためのクラス
	/// </summary>
	internal class oggXmlWriter
	{
		private XmlWriter writer;

		public void Save(string fileName, oggChildPanel panel)
		{
			//空のXmlWriterを作る
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			// Storing the writer in the field lets the callback methods reach the open file.
			using (writer = XmlWriter.Create(fileName, settings))
			{
				//Xmlの先頭をしめす命令
				writer.WriteStartDocument();

				//Rootエレメント開始
				writer.WriteStartElement(oggAssembly.AssemblyProduct);
				writer.WriteAttributeString("Version", oggAssembly.AssemblyVersion);

				//シリアライズ可能なインスタンスを獲得し、シリアライズを開始
				oggSerializablePanel newPanel = panel.Serialize();
				newPanel.WriteXml(this);

				//Rootエレメント終了
				writer.WriteEndElement();

				//ドキュメントの終了
				writer.WriteEndDocument();
				writer.Flush();
				writer.Close();
			}
		}

		/// <summary>
		/// Each value becomes a PROPERTY element carrying the given name.
		/// </summary>
		public void Serialize(object obj, string name)
		{
			XmlSerializer serializer = new XmlSerializer(obj.GetType());

			//エレメントの書き出し
			writer.WriteStartElement("PROPERTY");
			writer.WriteAttributeString("Name", name);

			// Color is written as four 0–255 child values A, R, G, B; every other type goes
			// through XmlSerializer for its runtime type.
			if (obj.GetType() == typeof(Color))//カラーの時は特殊な出力。ARGBの各値を出力する
			{
				Color col = (Color)obj;
				writer.WriteElementString("A", col.A.ToString());
				writer.WriteElementString("R", col.R.ToString());
				writer.WriteElementString("G", col.G.ToString());
				writer.WriteElementString("B", col.B.ToString());
			}
			else//それ以外
			{
				serializer.Serialize(writer, obj);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// エレメントの書き出しを開始する
		/// </summary>
		/// <param name="elementName">書き出すエレメントの名前</param>
		public void WriteStartElement(string elementName)
		{
			writer.WriteStartElement(elementName);
		}

		/// <summary>
		/// エレメントの書き出しを終了する
		/// </summary>
		public void WriteEndElement()
		{
			writer.WriteEndElement();
		}

		/// <summary>
		/// エレメントの属性を書き出す
		/// </summary>
		/// <param name="name">属性名</param>
		/// <param name="value">属性値</param>
		public void WriteAttribute(string name, string value)
		{
			writer.WriteAttributeString(name, value);
		}
	}
}

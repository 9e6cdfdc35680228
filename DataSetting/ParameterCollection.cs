/*
 * Observable list of Parameter values, with lookup by ID and XML save and load of the whole list.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Xml.Serialization;
using System.IO;

namespace DataSetting
{
	/// <summary>
	/// Parameterのコレクション
	/// </summary>
	public class ParameterCollection : ObservableCollection<Parameter>
	{
		public Parameter this[string id]
		{
			get
			{
				// A linear scan returns the first match. A missing ID throws, which
				// AttributeBase.Value relies on to fall back to Default or to add a new entry.
				foreach (var item in this)
				{
					if (item.ID == id)
					{
						return item;
					}
				}

				throw new Exception();
			}
		}


		public static void Save(string path, ParameterCollection pc)
		{
			var ser = new XmlSerializer(typeof(ParameterCollection));
			//書き込むファイルを開く
			using (var fs = new FileStream(
					path,
					FileMode.Create,
					FileAccess.Write))
			{
				ser.Serialize(fs, pc);
			}
		}

		public static ParameterCollection Load(string path)
		{
			// A missing file throws before anything is read.
			if (!System.IO.File.Exists(path))
				throw new Exception();

			var xs = new XmlSerializer(typeof(ParameterCollection));
			//読み込んだファイルを用いてオブジェクトにデータを格納する
			using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				return (ParameterCollection)xs.Deserialize(fs);
			}
		}
	}
}

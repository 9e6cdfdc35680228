/*
 * Holds the parameter attributes used for parameter editing and loads them from an XML file with
 * XmlSerializer. It then overlays localized names and help text from a culture-specific CSV that
 * sits beside the XML file. Load runs LoadPath, then OpenLocalizationFile on the same path, then
 * hands the resulting table to each attribute. The collection watches its own changes, so each
 * added attribute receives the shared Parameters and has its ChangeParameter re-raised through the
 * collection's own event. MakeLocalizationFile writes the keys that such a CSV is keyed by, and
 * SettingDefault fills a parameter collection from the attributes' defaults.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Threading;
using System.Globalization;

namespace DataSetting
{
    /// <summary>
    /// パラメータ設定で用いられるパラメータ属性のコレクション。
    /// </summary>
    public class AttributeCollection : ObservableCollection<ParameterAttribute>
    {
        public AttributeCollection()
        {
            // Every instance starts with one column, including one built by XmlSerializer.
            ColomnCount = 1;
            // The handler is subscribed in the constructor so that items added by XmlSerializer
            // during LoadPath, which go through Add, are wired too; at that moment _parameters is
            // still null, so those items get a null CurrentParameters until Parameters is set.
            this.CollectionChanged += new NotifyCollectionChangedEventHandler(AttributeCollection_CollectionChanged);
        }

        /// <summary>
        /// Keeps a subscription to each member's ChangeParameter so the collection can re-raise it,
        /// and hands each added member the Parameters; Reset and Replace are not handled, so items
        /// swapped in those ways are not wired or unwired.
        /// </summary>
        void AttributeCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var item in e.NewItems)
                    {
                        (item as ParameterAttribute).ChangeParameter += new Action<ChangeParameterArg>(b_ChangeParameter);
                        (item as ParameterAttribute).CurrentParameters = _parameters;
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var item in e.OldItems)
                    {
                        (item as ParameterAttribute).ChangeParameter -= new Action<ChangeParameterArg>(b_ChangeParameter);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Forwards an attribute's change unchanged, so a listener needs only one subscription on
        /// the collection instead of one per attribute.
        /// </summary>
        void b_ChangeParameter(ChangeParameterArg obj)
        {
            if (ChangeParameter != null) { ChangeParameter(obj); }
        }

        public void MakeLocalizationFile(string path)
        {
            // Keys are kept in first-seen order, and each IndexOf check keeps a key only once, so
            // the file never repeats a line.
            List<string> strL = new List<string>();
            foreach (ParameterAttribute a in this)
            {
                // The leading apostrophe is stripped again by CleanBlock on reading; an attribute
                // with LocalizationID Speed whose ViewLevel formats as User gives 'Speed,User.
                string key = String.Format("'{0},{1}", a.LocalizationID, a.ViewLevel);
                if (strL.IndexOf(key) == -1) { strL.Add(key); }
                // This inner pass walks every attribute again, adding its key and one key per
                // select-list entry; keys already added by the outer loop are dropped by the
                // IndexOf checks.
                foreach (var b in this)
                {
                    var key2 = String.Format("'{0},{1}", b.LocalizationID, b.ViewLevel);
                    if (strL.IndexOf(key2) == -1) { strL.Add(key2); }
                    foreach (var c in b.SelectLists)
                    {
                        // The attribute ID and the entry ID are joined with no separator; for
                        // Speed and an entry with SelectionValue 1, this gives
                        // 'SpeedParameterSelectList1,User.
                        var key3 = string.Format("'{0}{1},{2}", b.LocalizationID, c.LocalizationID, c.ViewLevel);
                        if (strL.IndexOf(key3) == -1) { strL.Add(key3); }
                    }
                }
            }

            // The file is overwritten as UTF-8. Each line has only two comma fields, and
            // OpenLocalizationFile needs at least three, so these lines yield no translations
            // until a name field is added.
            using (StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.UTF8))
            {
                foreach (var a in strL)
                {
                    sw.WriteLine(a);
                }
            }

        }

        ParameterCollection _parameters;

        /// <summary>
        /// Setting this hands the same parameter collection to every attribute already in the list;
        /// attributes added later receive it when they are added.
        /// </summary>
        public ParameterCollection Parameters
        {
            get { return _parameters; }
            set
            {
                _parameters = value;

                foreach (var a in this)
                {
                    a.CurrentParameters = _parameters;
                }
            }
        }

        SortedList<string, LocalizationData> _localizationData;

        public SortedList<string, LocalizationData> LocalizationData
        {
            get { return _localizationData; }
            set { _localizationData = value; }
        }

        public int ColomnCount { get; set; }

        /// <summary>
        /// 指定されたファイル名でxmlシリアライズします
        /// </summary>
        /// <param name="an">属性コレクションのインスタンス</param>
        public static void Save(AttributeCollection an, string path)
        {
            // Because the type is a collection, XmlSerializer writes only its items; ColomnCount,
            // Parameters and LocalizationData are not stored.
            XmlSerializer xs = new XmlSerializer(typeof(AttributeCollection));
            // FileMode.Create replaces any existing file at the path.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                xs.Serialize(fs, an);
            }
        }

        /// <summary>
        /// 指定されたxmlファイル名から、属性コレクションを読みだします。
        /// </summary>
        public static AttributeCollection Load(string path, CultureInfo ci = null)
        {
            AttributeCollection attribute = LoadPath(path);

            // The CSV name is derived from this same XML path; if no CSV exists, each attribute
            // receives an empty table.
            attribute.LocalizationData = OpenLocalizationFile(path, ci);

            // Load leaves Parameters unset, so callers assign it afterwards to give the attributes
            // their values.
            foreach (var at in attribute)
            {
                at.AdaptationLocalization(attribute.LocalizationData, "");
            }
            return attribute;
        }

        /// <summary>
        /// xmlファイル名を指定して、AttributeCollectionクラスへシリアライズします
        /// </summary>
        public static AttributeCollection LoadPath(string path)
        {
            // A missing file throws a plain Exception with no message, unlike a parse failure,
            // which is handled below.
            if (File.Exists(path) == false) { throw new Exception(); }
            AttributeCollection aCollection;
            XmlSerializer xs = new XmlSerializer(typeof(AttributeCollection));
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            try
            {
                aCollection = (AttributeCollection)xs.Deserialize(fs);
            }
            catch (Exception ex)
            {
                // A parse failure shows the message and returns an empty collection, so Load
                // continues with no attributes instead of throwing.
                MessageBox.Show(ex.Message);
                return new AttributeCollection();
            }
            finally
            {
                // The stream is closed on both the success path and the failure path.
                fs.Close();
            }
            return aCollection;
        }

        public static string CleanBlock(string a)
        {
            if (string.IsNullOrEmpty(a)) { return a; }

            // Removes only one leading apostrophe: 'Speed gives Speed, and ''x gives 'x.
            if (a.Substring(0, 1) == "'")
            {
                return a.Substring(1);
            }
            else
            {
                return a;
            }
        }

        /// <summary>
        /// 言語リソースのファイル名称を作成する
        /// </summary>
        static string makeLocalizationPath(string path, CultureInfo ci)
        {
            // The CSV lies beside the XML. For example, dir\params.xml with ja-JP gives
            // dir\params.ja-JP.csv.
            return Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + "." + ci.ToString() + ".csv");
        }

        ///<summary>
        /// 言語リソースファイルを開きます
        /// </summary>
        public static SortedList<string, LocalizationData> OpenLocalizationFile(string p, CultureInfo ci = null)
        {
            // With no culture given, the thread's current culture selects the CSV, for example
            // params.ja-JP.csv.
            if (ci == null) { ci = Thread.CurrentThread.CurrentCulture; }

            SortedList<string, LocalizationData> dic = new SortedList<string, LocalizationData>();

            string path = makeLocalizationPath(p, ci);

            // A missing CSV is not an error; it simply gives an empty table.
            if (File.Exists(path) == false) { return dic; }

            StreamReader sr = new StreamReader(path, Encoding.UTF8);
            while (sr.Peek() > -1)
            {
                string Id;
                LocalizationData ld = new LocalizationData();
                string str = sr.ReadLine();
                // Any exception while parsing a line is swallowed and that line is skipped.
                try
                {
                    // Tabs are tried first, and a line with two fields or fewer falls back to
                    // commas; for example 'Speed<tab>User<tab>速度<tab>help gives key Speed, Name 速度
                    // and Help set to help.
                    string[] strs = str.Split('\t');

                    if (strs.Length <= 2)
                    {
                        strs = str.Split(',');
                    }

                    // Lines with fewer than three fields are ignored; field 1, the ViewLevel in
                    // MakeLocalizationFile output, is never read.
                    if (strs.Length >= 3)
                    {
                        Id = CleanBlock(strs[0]);

                        ld.Name = CleanBlock(strs[2]);

                        if (strs.Length >= 4)
                        {
                            ld.Help = CleanBlock(strs[3]);
                        }

                        // When an ID appears twice, the first line wins.
                        if (dic.IndexOfKey(Id) == -1)
                        {
                            dic.Add(Id, ld);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            sr.Close();

            return dic;
        }

        public void SettingDefault(ParameterCollection parameters)
        {
            // Clearing first leaves exactly one Parameter per attribute, in collection order, each
            // with the attribute's Default as its value.
            parameters.Clear();

            foreach (var a in this)
            {
                parameters.Add(new Parameter() { ID = a.ID, Value = a.Default });
            }
        }

        public event Action<ChangeParameterArg> ChangeParameter;
    }
}

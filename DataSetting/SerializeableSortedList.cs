/*
 * Makes a SortedList serializable by XmlSerializer, writing each pair as a KeyValue element and
 * reading those elements back into the list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

namespace DataSetting
{
    /// <summary>
    /// SortedListクラスにIXmlSerializableインターフェースを実装したもの。
    /// </summary>
    public class SerializeableSortedList<TKey, TValue> : SortedList<TKey, TValue>, IXmlSerializable
    {
        public SerializeableSortedList() { }

        public XmlSchema GetSchema() { return null; }

        public void ReadXml(XmlReader reader)
        {
            var valueSerializer = new XmlSerializer(typeof(KeyValue<TKey, TValue>));

            // IsEmptyElement must be read before Read moves past the start tag. An empty element
            // has no end tag, so calling ReadEndElement on it would fail.
            bool isEmpty = reader.IsEmptyElement;
            reader.Read();
            if (isEmpty) { return; }
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                var keyValue = (KeyValue<TKey, TValue>)valueSerializer.Deserialize(reader);
                // SortedList.Add throws on a duplicate key, so XML containing a key twice fails to
                // load.
                base.Add(keyValue.Key, keyValue.Value);
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            var valueSerializer = new XmlSerializer(typeof(KeyValue<TKey, TValue>));

            // Pairs are written in sorted key order, which matches the order they are read back
            // in.
            foreach (var pair in this)
            {
                valueSerializer.Serialize(writer, new KeyValue<TKey, TValue>(pair.Key, pair.Value));
            }
        }

        ///<summary>
        /// シリアライズ対象がKeyValuePair構造体だと何故か無限ループになるため、
        /// シリアライズ用にKeyValuePair<TKey, TValue>と同等のクラスを定義。
        ///</summary>
        public class KeyValue<TKEY, TVALUE>
        {
            /// <summary>
            /// XmlSerializer needs this parameterless constructor and the public settable
            /// properties to rebuild each pair.
            /// </summary>
            public KeyValue() { }

            public KeyValue(TKEY key, TVALUE value)
            {
                this.Key = key;
                this.Value = value;
            }

            public TKEY Key { get; set; }
            public TVALUE Value { get; set; }
        }
    }
}

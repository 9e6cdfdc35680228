/*
 * Holds one stored setting value, matched to its attribute by ID. The value is a string dependency
 * property that defaults to "0".
 */
using System.Windows;
using System.Xml.Serialization;

namespace DataSetting
{
	public class Parameter : DependencyObject
	{
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
								"Value", typeof(string), typeof(Parameter), new PropertyMetadata("0")
								);
		public string Value
		{
			get { return (string)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		public string ID { get; set; }

		[XmlIgnore]
		public int IntValue
		{
			// int.Parse throws when Value is not a plain integer, for example "1.5".
			get { return int.Parse(Value); }
			set { Value = value.ToString(); }
		}

		public override string ToString()
		{
			return Value;
		}
	}
}

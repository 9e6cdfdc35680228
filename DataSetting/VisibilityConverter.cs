/*
 * Two converters that map an edit-type enum value to Visibility. The Text converter shows its
 * element for every defined value except Selecter; the Select converter shows it only for
 * Selecter. In both, values not defined in their enum are collapsed.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Markup;
using System.Globalization;

namespace DataSetting
{
	/// <summary>
	/// Enum型値をVisibilityに変換して返すコンバータ。
	/// DataTriggerを使用すれば不要だが、お試し用。
	/// </summary>
	public class EnumVisibilityConverterText : IValueConverter
	{
		public object Convert(object value, Type targetType,
			  object parameter, CultureInfo culture)
		{

			// IsDefined checks the value against its own enum type, so an undefined number cast to
			// the enum is collapsed. A null value throws on GetType.
			if (Enum.IsDefined(value.GetType(), value) == false)

			{
				return Visibility.Collapsed;
			}
			// Enum Equals also compares the type, so a value of another enum never matches
			// Selecter and is shown as visible.
			if (!ParameterEditType.Selecter.Equals(value))
			{
				return Visibility.Visible;
			}
			else
			{
				return Visibility.Collapsed;
			}

		}

		public object ConvertBack(object value, Type targetType,
				object parameter, CultureInfo culture)
		{

			// Ignores the incoming Visibility and parses the converter parameter as a name in the
			// target enum, returning UnsetValue when no parameter is given.
			var s = parameter as string;

			if (s is null)
			{
				return DependencyProperty.UnsetValue;
			}
			return Enum.Parse(targetType, s);
		}
	}


	public class EnumVisibilityConverterSelect : IValueConverter
	{
		public object Convert(object value, Type targetType,
			  object parameter, CultureInfo culture)
		{

			if (Enum.IsDefined(value.GetType(), value) == false)
			{
				return Visibility.Collapsed;
			}
			if (ParameterEditType.Selecter.Equals(value))
			{
				return Visibility.Visible;
			}
			else
			{
				return Visibility.Collapsed;
			}

		}

		public object ConvertBack(object value, Type targetType,
				object parameter, CultureInfo culture)
		{

			// Same reverse mapping as in the Text converter.
			var s = parameter as string;

			if (s is null)
			{
				return DependencyProperty.UnsetValue;
			}
			return Enum.Parse(targetType, s);
		}
	}
}

/*
 * Binding converter that returns false, turning the tab stop off, when the bound index string
 * equals the converter parameter, and true otherwise. It works one way only.
 */
using System;

namespace DataSetting
{
	public class IsTabStopConverter : System.Windows.Data.IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var selectIndex = value as string;
			var tabStopIndex = parameter as string;

			// A null value or parameter passes the empty-string check, so two nulls compare equal
			// and give false.
			if (selectIndex != string.Empty && tabStopIndex != string.Empty)
			{
				if (selectIndex == tabStopIndex)
					return false;
			}

			return true;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}

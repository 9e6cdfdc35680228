/*
 * User control that lists a ParameterContext's attributes in a data grid and reports which row the
 * user selects. Setup swaps in a new context, and selection changes are forwarded through
 * ChangeSelectionRow.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DataSetting
{
	/// <summary>
	/// DataSetting.xaml の相互作用ロジック
	/// </summary>
	public partial class DataSetting : UserControl
	{
		/// <summary>
		/// Static, so one level is shared by every control and read by AttributeBase.Filter.
		/// </summary>
		public static ViewLevel ViewLevel;

		public DataSetting()
		{
			InitializeComponent();
			Parameter = new ParameterContext();
			dataGrid.SelectionChanged += dataGrid_SelectionChanged;
		}

		public ParameterContext Parameter { get; private set; }

		public void Setup(ParameterContext parameter)
		{
			// Clearing ItemsSource first makes the grid rebind even when the same collection is
			// passed again.
			dataGrid.ItemsSource = null;
			dataGrid.ItemsSource = parameter.Attributes;

			this.Parameter = parameter;
		}

		private DataGridTextColumn makeStaticColumu(string name, string path)
		{
			return new DataGridTextColumn()
			{
				IsReadOnly = true,
				Header = name,
				Binding = new Binding(path),
			};
		}

		public event Action<ParameterAttribute> ChangeSelectionRow;

		private void dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Only the first newly selected item is reported, and rows that are not
			// ParameterAttribute are ignored.
			if (e.AddedItems.Count == 0)
				return;

			var p = e.AddedItems[0] as ParameterAttribute;

			if (p is null)
				return;

			if (ChangeSelectionRow != null)
			{
				ChangeSelectionRow.Invoke(p);
			}
		}
	}
}

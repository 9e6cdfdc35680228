/*
 * Editor window for building a list of parameter attributes, saving and loading it as a profile
 * file, and exporting a localization file. The item grid is bound to Attributes. The second grid
 * shows the choice list of whichever attribute is selected, so most buttons act on
 * dataGridItemList.SelectedItem. Loading replaces the whole collection, and reordering works by
 * removing the selected item and inserting it again.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;

namespace DataSetting
{
	/// <summary>
	/// DataSettingDialog.xaml の相互作用ロジック
	/// </summary>
	public partial class DataSettingDialog : Window
	{
		public DataSettingDialog()
		{
			InitializeComponent();
			Attributes = new AttributeCollection();
			this.Loaded += DataSettingDialog_Loaded;
		}

		private void DataSettingDialog_Loaded(object sender, RoutedEventArgs e)
		{
			this.DataContext = Attributes;
			dataGridItemList.ItemsSource = Attributes;
			// Only specific cultures are offered, such as en-US rather than the neutral en.
			cultureCombobox.ItemsSource = System.Globalization.CultureInfo.GetCultures(CultureTypes.SpecificCultures);
		}

		public AttributeCollection Attributes { get; set; }

		/// <summary>
		/// Returns the text between the brackets of a line, so "[Main]" gives "Main"; a line that
		/// is not bracketed gives an empty string. An empty line throws on line[0].
		/// </summary>
		private string IsSetion(string line)
		{
			if (line[0] != '[')
				return "";

			if (line.Substring(line.Length - 1, 1) != "]")
				return "";

			return line.Substring(1, line.Length - 2);
		}

		private void Button_Click_1(object sender, RoutedEventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "profile(*.profile)|*.profile|全てのファイル(*.*)|*.*";

			bool? result = dlg.ShowDialog();
			// ユーザーがファイルを選択した場合
			if (result == false)
				return;

			// Loading replaces Attributes, DataContext and the list's source, and empties the
			// select-list grid until a row of the new list is selected. Save writes whatever
			// DataContext holds.
			Attributes = AttributeCollection.LoadPath(dlg.FileName);
			this.DataContext = Attributes;
			dataGridItemList.ItemsSource = Attributes;
			dataGridSelectList.ItemsSource = null;
		}

		private void dataGridItemList_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
		{
			var item = dataGridItemList.SelectedItem as ParameterAttribute;
			if (item is null)
				return;

			// The select grid edits the selected attribute's own SelectLists collection, so
			// changes made there change that attribute directly.
			this.dataGridSelectList.ItemsSource = item.SelectLists;
		}

		private void Button_Click_2(object sender, RoutedEventArgs e)
		{
			var item = dataGridItemList.SelectedItem as ParameterAttribute;
			if (item is null)
				return;

			item.SelectLists.Add(new ParameterSelectList());
		}

		private void Button_Click_3(object sender, RoutedEventArgs e)
		{
			// Acts on whatever list the select grid currently shows. After a load that source is
			// null, so nothing is removed.
			var item = this.dataGridSelectList.ItemsSource as ObservableCollection<ParameterSelectList>;
			if (item is null)
				return;

			item.Remove(dataGridSelectList.SelectedItem as ParameterSelectList);
		}

		private void Button_Click_4(object sender, RoutedEventArgs e)
		{
			var item = dataGridItemList.SelectedItem as ParameterAttribute;

			Attributes.Remove(item);
		}

		private void Button_Click_5(object sender, RoutedEventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "profile(*.profile)|*.profile|全てのファイル(*.*)|*.*";

			bool? result = dlg.ShowDialog();
			// ユーザーがファイルを選択した場合
			if (result == false)
				return;


			AttributeCollection.Save(DataContext as AttributeCollection, dlg.FileName);
		}

		private void Button_Click_6(object sender, RoutedEventArgs e)
		{
			// Export will not run until a culture is chosen, although the chosen culture is not
			// passed to MakeLocalizationFile.
			if (!(cultureCombobox.SelectedItem is CultureInfo))
			{
				System.Windows.MessageBox.Show("Select culture");
				return;
			}

			SaveFileDialog dlg = new SaveFileDialog();

			bool? result = dlg.ShowDialog();
			// ユーザーがファイルを選択した場合
			if (result == false)
				return;

			this.Attributes.MakeLocalizationFile(dlg.FileName);
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			var pa = new ParameterAttribute();
			Attributes.Add(pa);
		}

		private void Button_Click_7(object sender, RoutedEventArgs e)
		{
			var selectedItem = dataGridItemList.SelectedItem as ParameterAttribute;
			if (selectedItem is null)
				return;

			int index = Attributes.IndexOf(selectedItem);
			// Index 0 is already at the top and -1 means the item is not in the list, so both stop
			// here. For index 3, the item is reinserted at 2.
			if (index <= 0)
				return;

			Attributes.Remove(selectedItem);
			Attributes.Insert(Math.Max(index - 1, 0), selectedItem);

			// Selecting the item again keeps the moved row selected, so repeated clicks keep
			// moving the same item.
			dataGridItemList.SelectedItem = selectedItem;
		}

		private void Button_Click_8(object sender, RoutedEventArgs e)
		{
			var selectedItem = dataGridItemList.SelectedItem as ParameterAttribute;
			if (selectedItem is null)
				return;

			int index = Attributes.IndexOf(selectedItem);
			// The last item cannot move down. For index 1 in a list of 4, the item is reinserted
			// at 2.
			if (index >= Attributes.Count - 1)
				return;

			Attributes.Remove(selectedItem);
			Attributes.Insert(index + 1, selectedItem);

			dataGridItemList.SelectedItem = selectedItem;
		}
	}
}

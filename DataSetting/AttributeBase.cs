/*
 * Describes one settings entry and reads or writes its live value in a shared ParameterCollection,
 * matched by ID. Descriptive fields such as Default, Meta, ViewLevel and ID are WPF dependency
 * properties. The value itself is not stored here: it is looked up in CurrentParameters, and
 * Default is used when no entry has this ID. Writing Value raises PropertyChanged and then the
 * virtual OnValueChanged hook. Localized text is applied from a sorted list keyed by type name
 * plus ID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Xml.Serialization;

namespace DataSetting
{
	public class AttributeBase : DependencyObject, ICloneable, INotifyPropertyChanged
	{
		public AttributeBase()
		{
			ViewLevel = ViewLevel.User;
			IsFilter = true;
		}

		private string name;
		public string Name
		{
			get
			{
				return name;
			}

			set
			{
				// Setting Name also resets LocalizeName, so any localized text applied earlier is
				// lost until AdaptationLocalization runs again.
				name = value;
				LocalizeName = value;
			}
		}

		public static readonly DependencyProperty DefaultProperty =
				DependencyProperty.Register(
						"Default", typeof(string), typeof(AttributeBase), new PropertyMetadata("")
				);
		public string Default
		{
			get { return (string)GetValue(DefaultProperty); }
			set { this.SetValue(DefaultProperty, value); }
		}

		public static readonly DependencyProperty MetaProperty =
				DependencyProperty.Register(
						"Meta", typeof(string), typeof(AttributeBase), new PropertyMetadata("")
				);
		public string Meta
		{
			get { return (string)this.GetValue(MetaProperty); }
			set { this.SetValue(MetaProperty, value); }
		}

		public static readonly DependencyProperty ViewLevelProperty =
				DependencyProperty.Register(
						"ViewLevel", typeof(ViewLevel), typeof(AttributeBase), new PropertyMetadata(ViewLevel.User)
				);
		public ViewLevel ViewLevel
		{
			get { return (ViewLevel)this.GetValue(ViewLevelProperty); }
			set { this.SetValue(ViewLevelProperty, value); }
		}

		public static readonly DependencyProperty IDProperty = DependencyProperty.Register("ID", typeof(string), typeof(AttributeBase), new PropertyMetadata(""));
		public string ID
		{
			get
			{
				return (string)GetValue(IDProperty);
			}
			set
			{ SetValue(IDProperty, value); }
		}

		[XmlIgnore]
		public virtual string LocalizationID
		{
			// This is the key into the localization list; for example, a ParameterAttribute with
			// ID "A1" gives "ParameterAttributeA1".
			get { return GetType().Name + ID; }
		}

		[XmlIgnore]
		public string LocalizeName { get; set; }

		[XmlIgnore]
		public string LocalizeHelp { get; set; }

		private ParameterCollection _parameters;

		[XmlIgnore]
		public ParameterCollection CurrentParameters
		{
			get { return _parameters; }
			set { _parameters = value; }
		}

		[XmlIgnore]
		public AttributeCollection AttributeCollections { get; set; }

		[XmlIgnore]
		public string Value
		{
			get
			{
				// With no collection attached the value reads as empty, not as Default.
				if (CurrentParameters is null)
					return "";

				try
				{
					// The ParameterCollection indexer throws when no item has this ID, so a
					// missing entry falls back to Default.
					return CurrentParameters[ID].Value;
				}
				catch
				{
					return Default;
				}
			}
			set
			{
				if (CurrentParameters is null)
					return;

				string oldValue = string.Empty;

				string newValue = value;
				// The existing entry is updated in place. If the lookup throws, a new Parameter
				// with this ID is appended instead and oldValue stays empty.
				try
				{
					oldValue = CurrentParameters[ID].Value;

					CurrentParameters[ID].Value = value;
				}
				catch
				{
					var p = new Parameter();
					p.Value = value;
					p.ID = ID;

					CurrentParameters.Add(p);
				}

				// Both notifications run even when the new value equals the old one.
				OnPropertyChanged("Value");
				OnValueChanged(newValue, oldValue);
			}
		}

		protected virtual void OnValueChanged(string newvalue, string oldvalue)
		{
		}

		public virtual void AdaptationLocalization(SortedList<string, LocalizationData> lst, string nestkey = "")
		{
			var index = lst.IndexOfKey(nestkey + LocalizationID);
			if (index >= 0)
			{
				var loc = lst.Values[index];
				if (!string.IsNullOrEmpty(loc.Name))
					LocalizeName = loc.Name;
				if (!string.IsNullOrEmpty(loc.Help))
					LocalizeHelp = loc.Help;
			}
		}

		/// <summary>
		/// Used as a view filter over ParameterAttribute items. With filtering on, an item is shown
		/// only when its ViewLevel is at or above the static level shared by every DataSetting
		/// control.
		/// </summary>
		protected bool Filter(object o)
		{
			if (!IsFilter)
				return true;

			ParameterAttribute p = (ParameterAttribute)o;
			return p.ViewLevel >= DataSetting.ViewLevel;
		}

		private bool isFilter;
		[XmlIgnore]
		public virtual bool IsFilter
		{
			get { return isFilter; }
			set
			{
				// The field is stored first, so subclasses see the new flag when ChangeIsFilter
				// runs.
				isFilter = value;
				ChangeIsFilter(value);
			}
		}

		protected virtual void ChangeIsFilter(bool value)
		{
		}

		public object Clone()
		{
			// MemberwiseClone copies field references, so the clone shares CurrentParameters and
			// the PropertyChanged subscribers with the original.
			return this.MemberwiseClone();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}

/*
 * Describes one editable setting: its range, unit, category, edit type and, for selector types, a
 * list of choices. Value is inherited from AttributeBase. Each change raises ChangeParameter and
 * refreshes SelectedIndex, ValueError and IsOutOfRange, which are recomputed from Value, Min, Max
 * and EditType on every read. For selectors, choices map between a list index and a stored value
 * string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace DataSetting
{
    public class ParameterAttribute : AttributeBase
    {
        public ParameterAttribute()
        {
            this.Init();
        }

        public ParameterAttribute(string name)
        {
            Name = name;
            this.Init();
        }

        private void Init()
        {
            // New attributes start as whole-number edits at user level with an empty choice list.
            EditType = ParameterEditType.DecEdit;
            ViewLevel = ViewLevel.User;
            SelectLists = new ObservableCollection<ParameterSelectList>();
        }

        public double Max { get; set; }

        public double Min { get; set; }

        public string Unit { get; set; }

        public string Category { get; set; }

        public ParameterEditType EditType { get; set; }

        public ObservableCollection<ParameterSelectList> SelectLists { get; set; }

        public override string ToString()
        {
            return Name;
        }

        // 数値を逆に引く。
        public int SelectedIndex
        {
            get
            {
                var value = this.Value;
                // Returns the first choice whose SelectionValue equals the current value. For
                // choices "0", "5" and "9" and a value of "5" it returns 1; a value with no match
                // gives -1.
                for (int i = 0; i < SelectLists.Count; i++)
                {
                    if (SelectLists[i].SelectionValue == value)
                    {
                        return i;
                    }
                }

                return -1;
            }
            set
            {
                // -1 is what the getter reports for no match, so writing it back changes nothing.
                // Other out-of-range indexes throw from the list.
                if (value == -1)
                    return;
                
                Value = SelectLists[value].SelectionValue;
            }
        }

        [XmlIgnore]
        public override bool IsFilter
        {
            get
            {
                return base.IsFilter;
            }
            set
            {
                // The flag is pushed down to every choice so that all of them filter by the same
                // rule.
                base.IsFilter = value;

                if (SelectLists is null)
                    return;
                
                foreach (var item in SelectLists)
                {
                    item.IsFilter = value;
                }
            }
        }

        public override void AdaptationLocalization(SortedList<string, LocalizationData> lst, string nestkey = "")
        {
            var nestedKey = nestkey + LocalizationID;
            // The attribute's own text is looked up under its LocalizationID alone, while each
            // choice's key is prefixed with nestedKey.
            base.AdaptationLocalization(lst);

            foreach (var item in SelectLists)
            {
                item.AdaptationLocalization(lst, nestedKey);
            }
        }

        public string GetRestrictionMessage()
        {
			return ValueError;
        }

        public event Action<ChangeParameterArg> ChangeParameter;

        protected override void OnValueChanged(string newvalue, string oldvalue)
        {
            // SelectedIndex is raised before ChangeParameter listeners run, and the range-related
            // properties are raised after them.
            OnPropertyChanged("SelectedIndex");
            if (ChangeParameter != null)
			{
                ChangeParameter(new ChangeParameterArg(this, newvalue, oldvalue));
			}

			OnPropertyChanged("MaximumLimitVisibility");
			OnPropertyChanged("MinimumLimitVisibility");
			OnPropertyChanged("ValueError");
			OnPropertyChanged("IsOutOfRange");

		}

		public bool IsOutOfRange
		{
			get
			{
				try
				{
					// Whole-number edits parse with Convert.ToInt32, so "2.5" fails to parse and
					// counts as in range here. Decimal edits parse as double. Any other edit type
					// is never out of range.
					switch (EditType)
					{
						case ParameterEditType.DecEdit:

							var v = Convert.ToInt32(Value);

							// Both bounds are inclusive: with Min 0 and Max 10, 10 is accepted and
							// 11 is out of range.
							if (v > Max)
								return true;
							if (v < Min)
								return true;

							break;
						case ParameterEditType.MinorityDecEdit:
							var v2 = Convert.ToDouble(Value);

							if (v2 > Max)
								return true;
							if (v2 < Min)
								return true;

							break;
						default:
							return false;
					}
				}
				catch { }

				return false;
			}
		}

		public string Info
		{
			get
			{
				// Selector types show only the default choice; other types list the max, min and
				// default, each followed by the unit.
				if (EditType == ParameterEditType.Selecter)
					return string.Format("{0}{1} ", Properties.Resources.DefaultEqual, DefaultRowDetails);
				else
					return string.Format("{0}{1}{2} {3}{4}{5} {6}{7} ", Properties.Resources.MaxEqual, Max, Unit, Properties.Resources.MinEqual, Min, Unit, Properties.Resources.DefaultEqual, DefaultRowDetails);
			}
		}

		public string ValueError
		{
			get
			{
				try
				{
					// Applies the same checks as IsOutOfRange, but a parse failure returns the
					// conversion message instead of no error.
					switch (EditType)
					{
						case ParameterEditType.DecEdit:
							var v = Convert.ToInt32(Value);

							if (v > Max)
								return Properties.Resources.MaximumLimit;
							if (v < Min)
								return Properties.Resources.MinimumLimit;

							break;
						case ParameterEditType.MinorityDecEdit:
							var v2 = Convert.ToDouble(Value);

							if (v2 > Max)
								return Properties.Resources.MaximumLimit;
							if (v2 < Min)
								return Properties.Resources.MinimumLimit;

							break;
						default:
							return "";
					}
				}
				catch
				{
					return Properties.Resources.CanNotConvertCorrectly;
				}

				return "";
			}
		}

		public string DefaultRowDetails
		{
			get
			{
				// Shows the first choice whose value equals Default, in brackets, or "?" when no
				// choice matches.
				if (EditType == ParameterEditType.Selecter)
				{
					foreach (var item in SelectLists)
						if (item.SelectionValue == Default)
							return string.Format("[{0}]", item);

					return "?";
				}
				else
					return Default + Unit;
			}
		}
	}
}

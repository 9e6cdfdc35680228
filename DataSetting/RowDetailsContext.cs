/*
 * Adapts one ParameterAttribute for a row-details view, exposing its range, default, name, help
 * and restriction text as display strings and WPF Visibility values. Most properties read the
 * attribute each time they are evaluated and raise no change notification. Only the restriction
 * message and its visibility raise notifications, through UpdateRestrictionMessage, which callers
 * invoke after the attribute's restriction state changes.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;

namespace DataSetting
{
    public class RowDetailsContext : INotifyPropertyChanged
    {
        public ParameterAttribute ParameterAttribute { get; private set; }

        public RowDetailsContext(ParameterAttribute pa)
        {
            this.ParameterAttribute = pa;
        }

        public double Max { get { return ParameterAttribute.Max; } }
        public double Min { get { return ParameterAttribute.Min; } }

        public string NameText { get { return string.Format(Properties.Resources.NameEqual, ParameterAttribute.LocalizeName, ParameterAttribute.Name); } }
        /// <summary>
        /// Default is trimmed, so surrounding spaces in the stored default are not shown.
        /// </summary>
        public string DefaultText { get { return String.Format("{0}{1}", Properties.Resources.DefaultEqual, ParameterAttribute.Default.Trim()); } }
        public string RestrictionMessage
        {
            get
            {
                return ParameterAttribute.GetRestrictionMessage();
            }
        }

        /// <summary>
        /// Both names are raised because the visibility is derived from the message, and a bound
        /// view would otherwise keep the old visibility.
        /// </summary>
        public void UpdateRestrictionMessage()
        {
            NotifyPropertyChanged("RestrictionMessage");
            NotifyPropertyChanged("RestrictionMessageVisibility");
        }

        public Visibility RangeViewVisibility
        {
            get
            {
                // Equal bounds, for example Min and Max both 0, are treated as having no range, so
                // the range display is hidden.
                if (ParameterAttribute.Max == ParameterAttribute.Min)
                {
                    return System.Windows.Visibility.Collapsed;
                }
                else
                {
                    return System.Windows.Visibility.Visible;
                }
            }
        }
        public Visibility RestrictionMessageVisibility
        { 
            get
            {
                if (string.IsNullOrEmpty(this.RestrictionMessage))
                {
                    return System.Windows.Visibility.Collapsed;
                }
                else
                {
                    return System.Windows.Visibility.Visible;
                }
            }
        }
        public Visibility HelpVisibility
        { 
            get
            {
                // Help comes from the attribute's localized help, so it is hidden when the CSV
                // gave no help field.
                if (string.IsNullOrEmpty(this.Help))
                {
                    return System.Windows.Visibility.Collapsed;
                }
                else
                {
                    return System.Windows.Visibility.Visible;
                }
            }
        }
        public string Help { get { return this.ParameterAttribute.LocalizeHelp; } }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}

/*
 * Defines one selectable entry of an attribute, with its localization key and combo-box text both
 * built from SelectionValue.
 */
using System;
using System.Xml.Serialization;

namespace DataSetting
{
    /// <summary>
    /// 属性内の選択可能な項目について定義するクラス。
    /// </summary>
    public class ParameterSelectList : AttributeBase, ICloneable
    {
        public ParameterSelectList() { Init(); }
        public ParameterSelectList(ParameterSelectList pal)
        {

        }

        private void Init()
        {
        }

        /// <summary>
        /// The key is the runtime type name plus the value, so SelectionValue 3 gives
        /// ParameterSelectList3.
        /// </summary>
        public override string LocalizationID { get { return this.GetType().Name + SelectionValue; } }

        /// <summary>
        /// 選択肢としての値。
        /// </summary>
        public string SelectionValue { get; set; }

        public string Display
        {
            get
            {
                // A blank value shows as empty text; otherwise the result is like 3 : Fast, with
                // the localized name after the value.
                if (string.IsNullOrWhiteSpace(SelectionValue)) { return ""; }
                return SelectionValue.ToString() + " : " + LocalizeName;
            }
        }

        public override string ToString()
        {
            return Display;
        }
    }
}

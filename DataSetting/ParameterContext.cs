/*
 * Pairs an AttributeCollection with the ParameterCollection that holds its values, and passes on
 * the collection's ChangeParameter event. Whichever of the two is replaced, the attribute
 * collection is pointed at the current Parameters.
 */
using System;
using System.Xml.Serialization;

namespace DataSetting
{
    public class ParameterContext
    {
        public ParameterContext()
        {
            Parameters = new ParameterCollection();
            Attributes = new AttributeCollection();
            Attributes.Parameters = Parameters;
        }

        private ParameterCollection _parameters;

        public ParameterCollection Parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                _parameters = value;

                // Attributes is still null when the constructor assigns Parameters first.
                if (Attributes != null)
                {
                    Attributes.Parameters = Parameters;
                }
            }
        }

        private AttributeCollection attributes;

        [XmlIgnore]
        public AttributeCollection Attributes
        {
            get { return attributes; }
            set
            {
                // Swapping in a new attribute collection moves the event subscription, then
                // empties the existing parameter values and refills them through SettingDefault,
                // so previously stored values are lost.
                if (attributes != null)
                {
                    attributes.ChangeParameter -= Attributes_ChangeParameter;
                }
                attributes = value;
                attributes.ChangeParameter += Attributes_ChangeParameter;
                Parameters.Clear();
                Attributes.Parameters = Parameters;
                Attributes.SettingDefault(Parameters);
            }
        }

        public void SettingDefault()
        {
            Attributes.SettingDefault(Parameters);
        }

        private void Attributes_ChangeParameter(ChangeParameterArg obj)
        {
            if (ChangeParameter != null) { ChangeParameter(obj); }
        }

        public event Action<ChangeParameterArg> ChangeParameter;
    }
}

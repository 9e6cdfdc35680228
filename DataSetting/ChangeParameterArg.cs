/*
 * Holds the data for one value change: the attribute that changed, plus its new and previous value
 * strings.
 */
namespace DataSetting
{
	public class ChangeParameterArg
	{
		public ParameterAttribute Attribute { get; private set; }

		public string NewValue { get; private set; }

		public string OldValue { get; private set; }

		public ChangeParameterArg(ParameterAttribute pa, string newvalue, string oldvalue)
		{
			Attribute = pa;
			NewValue = newvalue;
			OldValue = oldvalue;
		}
	}
}

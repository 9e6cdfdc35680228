/*
 * Localized name and help text for one entry, as used by AttributeBase.AdaptationLocalization.
 */
namespace DataSetting
{
    public struct LocalizationData
    {
        public string Name;
        public string Help;

        public override string ToString()
        {
            return string.Format("{0}:{1}", Name, Help);
        }
    }
}

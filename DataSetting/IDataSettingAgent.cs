/*
 * Declares the two operations an agent provides: setting every parameter from a ParameterContext
 * and writing the parameters back.
 */
namespace DataSetting
{
    public interface IDataSettingAgent
    {
        /// <summary>
        /// パラメータをすべて指定された値に設定する
        /// </summary>
        void ReadAll(ParameterContext parameterContext);

        /// <summary>
        /// パラメータを書き込む
        /// </summary>
        void WriteAll(ParameterContext parameterContext);
    }

}

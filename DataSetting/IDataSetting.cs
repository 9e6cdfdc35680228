namespace DataSetting
{
    /// <summary>
    /// パラメータ設定の編集タイプを表わす（テキストか、コンボボックスか…etc．）
    /// </summary>
    public enum ParameterEditType
    {
        /// <summary>
        /// テキストを編集するタイプ（番号や文字列）
        /// </summary>
        TextEdit,
        /// <summary>
        /// 少数を含んだ数字を編集するタイプ
        /// </summary>
        DecEdit,
        /// <summary>
        /// セレクタを編集するタイプ
        /// </summary>
        Selecter,
        /// <summary>
        /// IPアドレスを編集するタイプ
        /// </summary>
        IPEdit,
        /// <summary>
        /// 0～1.00までの小数を編集するタイプ
        /// </summary>
        MinorityDecEdit
    }

    /// <summary>
    /// Audience a parameter is meant for; the level is written into each localization key line.
    /// </summary>
    public enum ViewLevel
    {
        /// <summary>
        /// ユーザの機能
        /// </summary>
        User,
        /// <summary>
        /// セールスエンジニアが使用する機能
        /// </summary>
        SE,
        /// <summary>
        /// 開発者が使用する機能
        /// </summary>
        Devloper
    }
}

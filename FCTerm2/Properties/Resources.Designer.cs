namespace FCTerm2.Properties {
    using System;
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FCTerm2.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Alarm に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Alarm {
            get {
                return ResourceManager.GetString("Alarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Alarm Reset に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string AlarmReset {
            get {
                return ResourceManager.GetString("AlarmReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Alarm の立ち上がりエッジに類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string AlmOnEdge {
            get {
                return ResourceManager.GetString("AlmOnEdge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   はい に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string BakayokeButton {
            get {
                return ResourceManager.GetString("BakayokeButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   バカかよ？ に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string BakayokeText {
            get {
                return ResourceManager.GetString("BakayokeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセル に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COM0 I/O例外 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ComExceptionMsg0 {
            get {
                return ResourceManager.GetString("ComExceptionMsg0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COM1 I/O例外 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ComExceptionMsg1 {
            get {
                return ResourceManager.GetString("ComExceptionMsg1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LoopBack I/O例外 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ComExceptionMsgLoopBack {
            get {
                return ResourceManager.GetString("ComExceptionMsgLoopBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sum I/O例外 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ComExceptionSum {
            get {
                return ResourceManager.GetString("ComExceptionSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   モータCPU指令位置 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string CommandPosition {
            get {
                return ResourceManager.GetString("CommandPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   FBパルス位置 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string CPosition {
            get {
                return ResourceManager.GetString("CPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CSV形式(*.csv)|*.csv に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string CsvFileFilter {
            get {
                return ResourceManager.GetString("CsvFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Time に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string csvTime {
            get {
                return ResourceManager.GetString("csvTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パルス偏差(FG/FBグループ2中) に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Deviation {
            get {
                return ResourceManager.GetString("Deviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   トリガモード に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Edge {
            get {
                return ResourceManager.GetString("Edge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   モータ位置検出値 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string EncoderPosition {
            get {
                return ResourceManager.GetString("EncoderPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Exit に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エクスポート に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   FGパルス位置 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string FBPosition {
            get {
                return ResourceManager.GetString("FBPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string File {
            get {
                return ResourceManager.GetString("File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グラフ に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Graph {
            get {
                return ResourceManager.GetString("Graph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Heatsink Temperature [°C] に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string HeatsinkTemperature {
            get {
                return ResourceManager.GetString("HeatsinkTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   INF に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   現在の設定データにより初期化します。宜しいですか？ に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string InitConfirmation {
            get {
                return ResourceManager.GetString("InitConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   初期化 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Initialization {
            get {
                return ResourceManager.GetString("Initialization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   起動中・・・ に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string InitReading {
            get {
                return ResourceManager.GetString("InitReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   INPUT の Hi→Low に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string InpHiLoEdge {
            get {
                return ResourceManager.GetString("InpHiLoEdge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   INPUT の Low→Hi に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string InpLoHiEdge {
            get {
                return ResourceManager.GetString("InpLoHiEdge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   発生日 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string LastDate {
            get {
                return ResourceManager.GetString("LastDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   【モータ一覧】 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ListUpdate {
            get {
                return ResourceManager.GetString("ListUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   モニタ に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Moniter {
            get {
                return ResourceManager.GetString("Moniter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   FC Files(*.fcm)|*.fcm|All Files(*.*)|*.* に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string MyFileFilter {
            get {
                return ResourceManager.GetString("MyFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   項目 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   新規 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パラメータが選択されていません に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string NothingParameter {
            get {
                return ResourceManager.GetString("NothingParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開く に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   デバイス管理を開く に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string OpenDevMng {
            get {
                return ResourceManager.GetString("OpenDevMng", resourceCulture);
            }
        }
        
        /// <summary>
        ///   その他のパラメータ に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パラメータ に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Parameter {
            get {
                return ResourceManager.GetString("Parameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   最短位置ずれ評価値 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string PositionDiff {
            get {
                return ResourceManager.GetString("PositionDiff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   位置決め完了リセット に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string PositionReset {
            get {
                return ResourceManager.GetString("PositionReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   読込 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Read {
            get {
                return ResourceManager.GetString("Read", resourceCulture);
            }
        }
        
        /// <summary>
        ///   現在のパラメータを読み出しました に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ReadOK {
            get {
                return ResourceManager.GetString("ReadOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再実行 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Redo {
            get {
                return ResourceManager.GetString("Redo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   自動モード に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Rool {
            get {
                return ResourceManager.GetString("Rool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   停止／測定開始[F5] に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string RunAndStop {
            get {
                return ResourceManager.GetString("RunAndStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   上書き保存 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   名前を付けて保存 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string SaveAs {
            get {
                return ResourceManager.GetString("SaveAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パラメータ選択 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Setting {
            get {
                return ResourceManager.GetString("Setting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   【FCTerm2】環境設定 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string SettingWindow {
            get {
                return ResourceManager.GetString("SettingWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ひとまとめ に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Single {
            get {
                return ResourceManager.GetString("Single", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サーボオン中 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Status0bit0 {
            get {
                return ResourceManager.GetString("Status0bit0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー発生中 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Status0bit1 {
            get {
                return ResourceManager.GetString("Status0bit1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   異常信号発生中 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Status0bit2 {
            get {
                return ResourceManager.GetString("Status0bit2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   動作中 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Status0bit3 {
            get {
                return ResourceManager.GetString("Status0bit3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   加速中 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Status0bit4 {
            get {
                return ResourceManager.GetString("Status0bit4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   定速中 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Status0bit5 {
            get {
                return ResourceManager.GetString("Status0bit5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   減速中 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Status0bit6 {
            get {
                return ResourceManager.GetString("Status0bit6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   位置決め完了通知 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Status0bit7 {
            get {
                return ResourceManager.GetString("Status0bit7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サーボレディ に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Status1bit0 {
            get {
                return ResourceManager.GetString("Status1bit0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ゼロ速度中 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Status1bit1 {
            get {
                return ResourceManager.GetString("Status1bit1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   位置プリセット完了 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Status1bit2 {
            get {
                return ResourceManager.GetString("Status1bit2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Trigger に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Trigger {
            get {
                return ResourceManager.GetString("Trigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   トリガーモード に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string TriggerMode {
            get {
                return ResourceManager.GetString("TriggerMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取消 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Undo {
            get {
                return ResourceManager.GetString("Undo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   単位 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定値 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   書込 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Write {
            get {
                return ResourceManager.GetString("Write", resourceCulture);
            }
        }
        
        /// <summary>
        ///   現在のパラメータを書き込みました に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string WriteOK {
            get {
                return ResourceManager.GetString("WriteOK", resourceCulture);
            }
        }
    }
}

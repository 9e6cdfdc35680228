namespace DataSetting.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DataSetting.Properties.Resources", typeof(Resources).Assembly);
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
        ///   正しく変換できません に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string CanNotConvertCorrectly {
            get {
                return ResourceManager.GetString("CanNotConvertCorrectly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   初期値= に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string DefaultEqual {
            get {
                return ResourceManager.GetString("DefaultEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   最大値= に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string MaxEqual {
            get {
                return ResourceManager.GetString("MaxEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   最大値を超えています に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string MaximumLimit {
            get {
                return ResourceManager.GetString("MaximumLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   最小値= に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string MinEqual {
            get {
                return ResourceManager.GetString("MinEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   最小値を下回っています に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string MinimumLimit {
            get {
                return ResourceManager.GetString("MinimumLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0} ({1}) に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string NameEqual {
            get {
                return ResourceManager.GetString("NameEqual", resourceCulture);
            }
        }
    }
}

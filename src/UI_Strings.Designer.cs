namespace pelveRio {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // これは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UI_Strings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UI_Strings() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("pelveRio.UI_Strings", typeof(UI_Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   「完了」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Complete {
            get {
                return ResourceManager.GetString("Complete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Windows言語を現在の言語から{0}へ変更すると、ソフトウェアの言語を自動的に変更できます。
        ///この操作にはPCの再起動が必要です。
        ///続行しますか？」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfirmText {
            get {
                return ResourceManager.GetString("ConfirmText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「確認」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfirmTitle {
            get {
                return ResourceManager.GetString("ConfirmTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MS Shell Dlg に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DefaultFontName {
            get {
                return ResourceManager.GetString("DefaultFontName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   既定のテキストのローカライズされた文字列を検索します。
        /// </summary>
        internal static string DefaultText {
            get {
                return ResourceManager.GetString("DefaultText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「エラー」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorCaption {
            get {
                return ResourceManager.GetString("ErrorCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「図形編集」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FigurePanelTitle {
            get {
                return ResourceManager.GetString("FigurePanelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ファイルエラー」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileErrorCaption {
            get {
                return ResourceManager.GetString("FileErrorCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「指定されたファイル[ {0} ]が見つかりませんでした。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ファイル」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileTabText {
            get {
                return ResourceManager.GetString("FileTabText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「SpeechEggの正式ライセンスキーの入力をスキップしました。
        ///無料版SpeechEgg Life Cutの操作プログラムで再度入力するとライセンスキーが有効になります。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LicenseErrorMessage {
            get {
                return ResourceManager.GetString("LicenseErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「読み込み中」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「新規」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NewFileName {
            get {
                return ResourceManager.GetString("NewFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「線なし」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NoLineWidthLabel {
            get {
                return ResourceManager.GetString("NoLineWidthLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「その他」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string OtherColor {
            get {
                return ResourceManager.GetString("OtherColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「正式ライセンスキーが入力されました。
        ///SpeechEgg Life Cutの正式バージョンを起動します。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProductKeyValidated {
            get {
                return ResourceManager.GetString("ProductKeyValidated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「正式ライセンスキーが確認できました。
        ///画面の録画、またはSpeechEgg Life Captureの正式バージョンを起動します。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProductKeyValidatedCapture {
            get {
                return ResourceManager.GetString("ProductKeyValidatedCapture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「入力した正式ライセンスキーが正しくありません。
        ///再度入力してください。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProductKeyWrongMessage {
            get {
                return ResourceManager.GetString("ProductKeyWrongMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「保存中」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Saving {
            get {
                return ResourceManager.GetString("Saving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「SpeechEgg Life Captureの体験版は画面の録画機能と音声の録音機能ができます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TrialCapture {
            get {
                return ResourceManager.GetString("TrialCapture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「SpeechEgg Life Cutの体験版は図形の作成機能、音声の合成機能、音声と図の同時作成機能ができます。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TrialText {
            get {
                return ResourceManager.GetString("TrialText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「エラー」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string UnexpectedCaption {
            get {
                return ResourceManager.GetString("UnexpectedCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「XMLエラー」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string XmlErrorCaption {
            get {
                return ResourceManager.GetString("XmlErrorCaption", resourceCulture);
            }
        }
    }
}

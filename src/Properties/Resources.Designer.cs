namespace SF_C20.Properties {
    
    
    /// <summary>
    ///   強く型付けされたリソース クラスなどのリソースを検索するためのメソッドが用意されています。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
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
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SF_C20.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   強く型付けされたこのリソース クラスを使用して、すべての resource ルックアップの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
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
        
        public static string _ApplicationName {
            get {
                return ResourceManager.GetString("_ApplicationName", resourceCulture);
            }
        }
        
        public static string _ApplicationVersion {
            get {
                return ResourceManager.GetString("_ApplicationVersion", resourceCulture);
            }
        }
        
        public static string COMMON_Cancel_Button {
            get {
                return ResourceManager.GetString("COMMON_Cancel_Button", resourceCulture);
            }
        }
        
        public static string COMMON_Comm_NG_Msg {
            get {
                return ResourceManager.GetString("COMMON_Comm_NG_Msg", resourceCulture);
            }
        }
        
        public static string COMMON_Comm_NG_Title {
            get {
                return ResourceManager.GetString("COMMON_Comm_NG_Title", resourceCulture);
            }
        }
        
        public static string COMMON_Comm_TimeOut_Msg {
            get {
                return ResourceManager.GetString("COMMON_Comm_TimeOut_Msg", resourceCulture);
            }
        }
        
        public static string COMMON_Next_Button {
            get {
                return ResourceManager.GetString("COMMON_Next_Button", resourceCulture);
            }
        }
        
        public static string COMMON_OK_Button {
            get {
                return ResourceManager.GetString("COMMON_OK_Button", resourceCulture);
            }
        }
        
        public static string COMMON_Password_Miss {
            get {
                return ResourceManager.GetString("COMMON_Password_Miss", resourceCulture);
            }
        }
        
        public static string COMMON_Prev_Button {
            get {
                return ResourceManager.GetString("COMMON_Prev_Button", resourceCulture);
            }
        }
        
        public static string COMMON_Second {
            get {
                return ResourceManager.GetString("COMMON_Second", resourceCulture);
            }
        }
        
        public static string COMMON_Setting_Button {
            get {
                return ResourceManager.GetString("COMMON_Setting_Button", resourceCulture);
            }
        }
        
        public static string CP_CheckPassword {
            get {
                return ResourceManager.GetString("CP_CheckPassword", resourceCulture);
            }
        }
        
        public static string CP_Comm_NG {
            get {
                return ResourceManager.GetString("CP_Comm_NG", resourceCulture);
            }
        }
        
        public static string CP_Comm_OK {
            get {
                return ResourceManager.GetString("CP_Comm_OK", resourceCulture);
            }
        }
        
        public static string CP_Msg1 {
            get {
                return ResourceManager.GetString("CP_Msg1", resourceCulture);
            }
        }
        
        public static string CP_Msg2 {
            get {
                return ResourceManager.GetString("CP_Msg2", resourceCulture);
            }
        }
        
        public static string CP_NewPasswoed {
            get {
                return ResourceManager.GetString("CP_NewPasswoed", resourceCulture);
            }
        }
        
        public static string CP_OldPassword {
            get {
                return ResourceManager.GetString("CP_OldPassword", resourceCulture);
            }
        }
        
        public static string CP_Title {
            get {
                return ResourceManager.GetString("CP_Title", resourceCulture);
            }
        }
        
        public static string CPTS_PartyBit {
            get {
                return ResourceManager.GetString("CPTS_PartyBit", resourceCulture);
            }
        }
        
        public static string CPTS_PartyBit_Even {
            get {
                return ResourceManager.GetString("CPTS_PartyBit_Even", resourceCulture);
            }
        }
        
        public static string CPTS_PartyBit_Invalid {
            get {
                return ResourceManager.GetString("CPTS_PartyBit_Invalid", resourceCulture);
            }
        }
        
        public static string CPTS_PartyBit_Odd {
            get {
                return ResourceManager.GetString("CPTS_PartyBit_Odd", resourceCulture);
            }
        }
        
        public static string CPTS_PlcAddress {
            get {
                return ResourceManager.GetString("CPTS_PlcAddress", resourceCulture);
            }
        }
        
        public static string CPTS_PlcSpeed {
            get {
                return ResourceManager.GetString("CPTS_PlcSpeed", resourceCulture);
            }
        }
        
        public static string CPTS_StopBit {
            get {
                return ResourceManager.GetString("CPTS_StopBit", resourceCulture);
            }
        }
        
        public static string CPTS_StopBit_One {
            get {
                return ResourceManager.GetString("CPTS_StopBit_One", resourceCulture);
            }
        }
        
        public static string CPTS_StopBit_Two {
            get {
                return ResourceManager.GetString("CPTS_StopBit_Two", resourceCulture);
            }
        }
        
        public static string CPTS_Title {
            get {
                return ResourceManager.GetString("CPTS_Title", resourceCulture);
            }
        }
        
        public static string CS_AND {
            get {
                return ResourceManager.GetString("CS_AND", resourceCulture);
            }
        }
        
        public static string CS_BothHands {
            get {
                return ResourceManager.GetString("CS_BothHands", resourceCulture);
            }
        }
        
        public static string CS_InputSelect {
            get {
                return ResourceManager.GetString("CS_InputSelect", resourceCulture);
            }
        }
        
        public static string CS_NoControl {
            get {
                return ResourceManager.GetString("CS_NoControl", resourceCulture);
            }
        }
        
        public static string CS_OR {
            get {
                return ResourceManager.GetString("CS_OR", resourceCulture);
            }
        }
        
        public static string CS_PMUTE {
            get {
                return ResourceManager.GetString("CS_PMUTE", resourceCulture);
            }
        }
        
        public static string CS_SMUTE {
            get {
                return ResourceManager.GetString("CS_SMUTE", resourceCulture);
            }
        }
        
        public static string CS_Title {
            get {
                return ResourceManager.GetString("CS_Title", resourceCulture);
            }
        }
        
        public static string DI_CancelPassword_Button {
            get {
                return ResourceManager.GetString("DI_CancelPassword_Button", resourceCulture);
            }
        }
        
        public static string DI_ChangePassword_Button {
            get {
                return ResourceManager.GetString("DI_ChangePassword_Button", resourceCulture);
            }
        }
        
        public static string DI_Error_Default {
            get {
                return ResourceManager.GetString("DI_Error_Default", resourceCulture);
            }
        }
        
        public static string DI_Error_No13 {
            get {
                return ResourceManager.GetString("DI_Error_No13", resourceCulture);
            }
        }
        
        public static string DI_Error_No2 {
            get {
                return ResourceManager.GetString("DI_Error_No2", resourceCulture);
            }
        }
        
        public static string DI_Error_No4 {
            get {
                return ResourceManager.GetString("DI_Error_No4", resourceCulture);
            }
        }
        
        public static string DI_Error_No5 {
            get {
                return ResourceManager.GetString("DI_Error_No5", resourceCulture);
            }
        }
        
        public static string DI_Error_No6 {
            get {
                return ResourceManager.GetString("DI_Error_No6", resourceCulture);
            }
        }
        
        public static string DI_Error_No7 {
            get {
                return ResourceManager.GetString("DI_Error_No7", resourceCulture);
            }
        }
        
        public static string DI_Error_No8 {
            get {
                return ResourceManager.GetString("DI_Error_No8", resourceCulture);
            }
        }
        
        public static string DI_Error_No9 {
            get {
                return ResourceManager.GetString("DI_Error_No9", resourceCulture);
            }
        }
        
        public static string DI_ErrorHistory_Contents {
            get {
                return ResourceManager.GetString("DI_ErrorHistory_Contents", resourceCulture);
            }
        }
        
        public static string DI_ErrorHistory_Number {
            get {
                return ResourceManager.GetString("DI_ErrorHistory_Number", resourceCulture);
            }
        }
        
        public static string DI_History_0 {
            get {
                return ResourceManager.GetString("DI_History_0", resourceCulture);
            }
        }
        
        public static string DI_History_1 {
            get {
                return ResourceManager.GetString("DI_History_1", resourceCulture);
            }
        }
        
        public static string DI_History_2 {
            get {
                return ResourceManager.GetString("DI_History_2", resourceCulture);
            }
        }
        
        public static string DI_History_3 {
            get {
                return ResourceManager.GetString("DI_History_3", resourceCulture);
            }
        }
        
        public static string DI_History_4 {
            get {
                return ResourceManager.GetString("DI_History_4", resourceCulture);
            }
        }
        
        public static string DI_Logic_A2No2 {
            get {
                return ResourceManager.GetString("DI_Logic_A2No2", resourceCulture);
            }
        }
        
        public static string DI_Logic_A2No3 {
            get {
                return ResourceManager.GetString("DI_Logic_A2No3", resourceCulture);
            }
        }
        
        public static string DI_Logic_A2No5 {
            get {
                return ResourceManager.GetString("DI_Logic_A2No5", resourceCulture);
            }
        }
        
        public static string DI_Logic_A2No6 {
            get {
                return ResourceManager.GetString("DI_Logic_A2No6", resourceCulture);
            }
        }
        
        public static string DI_Logic_A2No7 {
            get {
                return ResourceManager.GetString("DI_Logic_A2No7", resourceCulture);
            }
        }
        
        public static string DI_Logic_A2No8 {
            get {
                return ResourceManager.GetString("DI_Logic_A2No8", resourceCulture);
            }
        }
        
        public static string DI_Logic_A3No2 {
            get {
                return ResourceManager.GetString("DI_Logic_A3No2", resourceCulture);
            }
        }
        
        public static string DI_Logic_A3No3 {
            get {
                return ResourceManager.GetString("DI_Logic_A3No3", resourceCulture);
            }
        }
        
        public static string DI_Logic_A3No5 {
            get {
                return ResourceManager.GetString("DI_Logic_A3No5", resourceCulture);
            }
        }
        
        public static string DI_Logic_A3No6 {
            get {
                return ResourceManager.GetString("DI_Logic_A3No6", resourceCulture);
            }
        }
        
        public static string DI_Logic_A3No7 {
            get {
                return ResourceManager.GetString("DI_Logic_A3No7", resourceCulture);
            }
        }
        
        public static string DI_Logic_A3No8 {
            get {
                return ResourceManager.GetString("DI_Logic_A3No8", resourceCulture);
            }
        }
        
        public static string DI_Logic_No0 {
            get {
                return ResourceManager.GetString("DI_Logic_No0", resourceCulture);
            }
        }
        
        public static string DI_Logic_No1 {
            get {
                return ResourceManager.GetString("DI_Logic_No1", resourceCulture);
            }
        }
        
        public static string DI_Logic_No2 {
            get {
                return ResourceManager.GetString("DI_Logic_No2", resourceCulture);
            }
        }
        
        public static string DI_Logic_No3 {
            get {
                return ResourceManager.GetString("DI_Logic_No3", resourceCulture);
            }
        }
        
        public static string DI_Logic_No4 {
            get {
                return ResourceManager.GetString("DI_Logic_No4", resourceCulture);
            }
        }
        
        public static string DI_Logic_No5 {
            get {
                return ResourceManager.GetString("DI_Logic_No5", resourceCulture);
            }
        }
        
        public static string DI_Logic_No6 {
            get {
                return ResourceManager.GetString("DI_Logic_No6", resourceCulture);
            }
        }
        
        public static string DI_Logic_No7 {
            get {
                return ResourceManager.GetString("DI_Logic_No7", resourceCulture);
            }
        }
        
        public static string DI_Logic_No8 {
            get {
                return ResourceManager.GetString("DI_Logic_No8", resourceCulture);
            }
        }
        
        public static string DI_SelectingLogic {
            get {
                return ResourceManager.GetString("DI_SelectingLogic", resourceCulture);
            }
        }
        
        public static string DI_SettingHistory_FirstStage {
            get {
                return ResourceManager.GetString("DI_SettingHistory_FirstStage", resourceCulture);
            }
        }
        
        public static string DI_SettingHistory_Nothing {
            get {
                return ResourceManager.GetString("DI_SettingHistory_Nothing", resourceCulture);
            }
        }
        
        public static string DI_SettingHistory_SaveTime {
            get {
                return ResourceManager.GetString("DI_SettingHistory_SaveTime", resourceCulture);
            }
        }
        
        public static string DI_SettingInitialize_Button {
            get {
                return ResourceManager.GetString("DI_SettingInitialize_Button", resourceCulture);
            }
        }
        
        public static string DI_Tab_ErrorHistory {
            get {
                return ResourceManager.GetString("DI_Tab_ErrorHistory", resourceCulture);
            }
        }
        
        public static string DI_Tab_General {
            get {
                return ResourceManager.GetString("DI_Tab_General", resourceCulture);
            }
        }
        
        public static string DI_Tab_SettingHistory {
            get {
                return ResourceManager.GetString("DI_Tab_SettingHistory", resourceCulture);
            }
        }
        
        public static string DI_Title {
            get {
                return ResourceManager.GetString("DI_Title", resourceCulture);
            }
        }
        
        public static string FL_BothHands {
            get {
                return ResourceManager.GetString("FL_BothHands", resourceCulture);
            }
        }
        
        public static string FL_InputSelect {
            get {
                return ResourceManager.GetString("FL_InputSelect", resourceCulture);
            }
        }
        
        public static string FL_KeySelect {
            get {
                return ResourceManager.GetString("FL_KeySelect", resourceCulture);
            }
        }
        
        public static string FL_Muting_Same {
            get {
                return ResourceManager.GetString("FL_Muting_Same", resourceCulture);
            }
        }
        
        public static string FL_Override {
            get {
                return ResourceManager.GetString("FL_Override", resourceCulture);
            }
        }
        
        public static string FL_PNP_Same {
            get {
                return ResourceManager.GetString("FL_PNP_Same", resourceCulture);
            }
        }
        
        public static string FL_Title {
            get {
                return ResourceManager.GetString("FL_Title", resourceCulture);
            }
        }
        
        public static string FS_OffOn_Filter {
            get {
                return ResourceManager.GetString("FS_OffOn_Filter", resourceCulture);
            }
        }
        
        public static string FS_OnOff_Filter {
            get {
                return ResourceManager.GetString("FS_OnOff_Filter", resourceCulture);
            }
        }
        
        public static string FS_Title {
            get {
                return ResourceManager.GetString("FS_Title", resourceCulture);
            }
        }
        
        public static string IC_1NC {
            get {
                return ResourceManager.GetString("IC_1NC", resourceCulture);
            }
        }
        
        public static string IC_1NO_NC {
            get {
                return ResourceManager.GetString("IC_1NO_NC", resourceCulture);
            }
        }
        
        public static string IC_2NC {
            get {
                return ResourceManager.GetString("IC_2NC", resourceCulture);
            }
        }
        
        public static string IC_KeySelect {
            get {
                return ResourceManager.GetString("IC_KeySelect", resourceCulture);
            }
        }
        
        public static string IC_Muting_Deff {
            get {
                return ResourceManager.GetString("IC_Muting_Deff", resourceCulture);
            }
        }
        
        public static string IC_Muting_Same {
            get {
                return ResourceManager.GetString("IC_Muting_Same", resourceCulture);
            }
        }
        
        public static string IC_NoLogic {
            get {
                return ResourceManager.GetString("IC_NoLogic", resourceCulture);
            }
        }
        
        public static string IC_Override {
            get {
                return ResourceManager.GetString("IC_Override", resourceCulture);
            }
        }
        
        public static string IC_PNP_Deff {
            get {
                return ResourceManager.GetString("IC_PNP_Deff", resourceCulture);
            }
        }
        
        public static string IC_PNP_One {
            get {
                return ResourceManager.GetString("IC_PNP_One", resourceCulture);
            }
        }
        
        public static string IC_PNP_Same {
            get {
                return ResourceManager.GetString("IC_PNP_Same", resourceCulture);
            }
        }
        
        public static string IC_Test {
            get {
                return ResourceManager.GetString("IC_Test", resourceCulture);
            }
        }
        
        public static string IC_Title {
            get {
                return ResourceManager.GetString("IC_Title", resourceCulture);
            }
        }
        
        public static string IP_Comm_NG {
            get {
                return ResourceManager.GetString("IP_Comm_NG", resourceCulture);
            }
        }
        
        public static string IP_Comm_OK {
            get {
                return ResourceManager.GetString("IP_Comm_OK", resourceCulture);
            }
        }
        
        public static string IP_InitCode {
            get {
                return ResourceManager.GetString("IP_InitCode", resourceCulture);
            }
        }
        
        public static string IP_InitMessage {
            get {
                return ResourceManager.GetString("IP_InitMessage", resourceCulture);
            }
        }
        
        public static string IP_InitMessage2 {
            get {
                return ResourceManager.GetString("IP_InitMessage2", resourceCulture);
            }
        }
        
        public static string IP_MsgCodeError {
            get {
                return ResourceManager.GetString("IP_MsgCodeError", resourceCulture);
            }
        }
        
        public static string IP_Request {
            get {
                return ResourceManager.GetString("IP_Request", resourceCulture);
            }
        }
        
        public static string IP_RequestMessage {
            get {
                return ResourceManager.GetString("IP_RequestMessage", resourceCulture);
            }
        }
        
        public static string IP_Title {
            get {
                return ResourceManager.GetString("IP_Title", resourceCulture);
            }
        }
        
        public static string IW_Title {
            get {
                return ResourceManager.GetString("IW_Title", resourceCulture);
            }
        }
        
        public static string LS_Comment {
            get {
                return ResourceManager.GetString("LS_Comment", resourceCulture);
            }
        }
        
        public static string LS_Indication {
            get {
                return ResourceManager.GetString("LS_Indication", resourceCulture);
            }
        }
        
        public static string LS_MsgError_CommentCheck {
            get {
                return ResourceManager.GetString("LS_MsgError_CommentCheck", resourceCulture);
            }
        }
        
        public static string LS_MsgError_CommentLength {
            get {
                return ResourceManager.GetString("LS_MsgError_CommentLength", resourceCulture);
            }
        }
        
        public static string LS_MsgError_LogicCheck {
            get {
                return ResourceManager.GetString("LS_MsgError_LogicCheck", resourceCulture);
            }
        }
        
        public static string LS_MsgError_LogicE {
            get {
                return ResourceManager.GetString("LS_MsgError_LogicE", resourceCulture);
            }
        }
        
        public static string LS_MsgError_LogicLength {
            get {
                return ResourceManager.GetString("LS_MsgError_LogicLength", resourceCulture);
            }
        }
        
        public static string LS_TipAlphabetic {
            get {
                return ResourceManager.GetString("LS_TipAlphabetic", resourceCulture);
            }
        }
        
        public static string LS_TipAlphanumeric {
            get {
                return ResourceManager.GetString("LS_TipAlphanumeric", resourceCulture);
            }
        }
        
        public static string LS_TipKana {
            get {
                return ResourceManager.GetString("LS_TipKana", resourceCulture);
            }
        }
        
        public static string LS_Title {
            get {
                return ResourceManager.GetString("LS_Title", resourceCulture);
            }
        }
        
        public static string M_Error_Msg {
            get {
                return ResourceManager.GetString("M_Error_Msg", resourceCulture);
            }
        }
        
        public static string M_Title {
            get {
                return ResourceManager.GetString("M_Title", resourceCulture);
            }
        }
        
        public static string MS_ExitTime {
            get {
                return ResourceManager.GetString("MS_ExitTime", resourceCulture);
            }
        }
        
        public static string MS_MaxDiffTime {
            get {
                return ResourceManager.GetString("MS_MaxDiffTime", resourceCulture);
            }
        }
        
        public static string MS_MaxValidTime {
            get {
                return ResourceManager.GetString("MS_MaxValidTime", resourceCulture);
            }
        }
        
        public static string MS_MutingInputCondition {
            get {
                return ResourceManager.GetString("MS_MutingInputCondition", resourceCulture);
            }
        }
        
        public static string MS_MutingInputCondition_ADPriority {
            get {
                return ResourceManager.GetString("MS_MutingInputCondition_ADPriority", resourceCulture);
            }
        }
        
        public static string MS_MutingInputCondition_BPriority {
            get {
                return ResourceManager.GetString("MS_MutingInputCondition_BPriority", resourceCulture);
            }
        }
        
        public static string MS_MutingInputCondition_DPriority {
            get {
                return ResourceManager.GetString("MS_MutingInputCondition_DPriority", resourceCulture);
            }
        }
        
        public static string MS_MutingInputCondition_NoPriority {
            get {
                return ResourceManager.GetString("MS_MutingInputCondition_NoPriority", resourceCulture);
            }
        }
        
        public static string MS_MutingSetting {
            get {
                return ResourceManager.GetString("MS_MutingSetting", resourceCulture);
            }
        }
        
        public static string MS_OverrideSetting {
            get {
                return ResourceManager.GetString("MS_OverrideSetting", resourceCulture);
            }
        }
        
        public static string MS_Title {
            get {
                return ResourceManager.GetString("MS_Title", resourceCulture);
            }
        }
        
        public static string MW_Device {
            get {
                return ResourceManager.GetString("MW_Device", resourceCulture);
            }
        }
        
        public static string MW_Device_ConnectDevice {
            get {
                return ResourceManager.GetString("MW_Device_ConnectDevice", resourceCulture);
            }
        }
        
        public static string MW_Device_DeviceInfo {
            get {
                return ResourceManager.GetString("MW_Device_DeviceInfo", resourceCulture);
            }
        }
        
        public static string MW_Device_Monitor {
            get {
                return ResourceManager.GetString("MW_Device_Monitor", resourceCulture);
            }
        }
        
        public static string MW_Device_PlcSetting {
            get {
                return ResourceManager.GetString("MW_Device_PlcSetting", resourceCulture);
            }
        }
        
        public static string MW_Device_ReceiveLogic {
            get {
                return ResourceManager.GetString("MW_Device_ReceiveLogic", resourceCulture);
            }
        }
        
        public static string MW_Device_ReceiveLogic_OK {
            get {
                return ResourceManager.GetString("MW_Device_ReceiveLogic_OK", resourceCulture);
            }
        }
        
        public static string MW_Device_SendLogic {
            get {
                return ResourceManager.GetString("MW_Device_SendLogic", resourceCulture);
            }
        }
        
        public static string MW_File {
            get {
                return ResourceManager.GetString("MW_File", resourceCulture);
            }
        }
        
        public static string MW_File_End {
            get {
                return ResourceManager.GetString("MW_File_End", resourceCulture);
            }
        }
        
        public static string MW_File_New {
            get {
                return ResourceManager.GetString("MW_File_New", resourceCulture);
            }
        }
        
        public static string MW_File_Open {
            get {
                return ResourceManager.GetString("MW_File_Open", resourceCulture);
            }
        }
        
        public static string MW_File_Open_ErrorMsg {
            get {
                return ResourceManager.GetString("MW_File_Open_ErrorMsg", resourceCulture);
            }
        }
        
        public static string MW_File_Print {
            get {
                return ResourceManager.GetString("MW_File_Print", resourceCulture);
            }
        }
        
        public static string MW_File_SampleLogic {
            get {
                return ResourceManager.GetString("MW_File_SampleLogic", resourceCulture);
            }
        }
        
        public static string MW_File_Save {
            get {
                return ResourceManager.GetString("MW_File_Save", resourceCulture);
            }
        }
        
        public static string MW_File_Save_Msg {
            get {
                return ResourceManager.GetString("MW_File_Save_Msg", resourceCulture);
            }
        }
        
        public static string MW_File_SaveAs {
            get {
                return ResourceManager.GetString("MW_File_SaveAs", resourceCulture);
            }
        }
        
        public static string MW_FileType {
            get {
                return ResourceManager.GetString("MW_FileType", resourceCulture);
            }
        }
        
        public static string MW_Help {
            get {
                return ResourceManager.GetString("MW_Help", resourceCulture);
            }
        }
        
        public static string MW_Help_Info {
            get {
                return ResourceManager.GetString("MW_Help_Info", resourceCulture);
            }
        }
        
        public static string MW_Help_Language {
            get {
                return ResourceManager.GetString("MW_Help_Language", resourceCulture);
            }
        }
        
        public static string MW_Help_Language_Auto {
            get {
                return ResourceManager.GetString("MW_Help_Language_Auto", resourceCulture);
            }
        }
        
        public static string MW_Help_Language_Change_Msg {
            get {
                return ResourceManager.GetString("MW_Help_Language_Change_Msg", resourceCulture);
            }
        }
        
        public static string MW_Help_Language_Chinese {
            get {
                return ResourceManager.GetString("MW_Help_Language_Chinese", resourceCulture);
            }
        }
        
        public static string MW_Help_Language_English {
            get {
                return ResourceManager.GetString("MW_Help_Language_English", resourceCulture);
            }
        }
        
        public static string MW_Help_Language_French {
            get {
                return ResourceManager.GetString("MW_Help_Language_French", resourceCulture);
            }
        }
        
        public static string MW_Help_Language_Italian {
            get {
                return ResourceManager.GetString("MW_Help_Language_Italian", resourceCulture);
            }
        }
        
        public static string MW_Help_Language_Japanese {
            get {
                return ResourceManager.GetString("MW_Help_Language_Japanese", resourceCulture);
            }
        }
        
        public static string MW_Help_Language_Portuguese {
            get {
                return ResourceManager.GetString("MW_Help_Language_Portuguese", resourceCulture);
            }
        }
        
        public static string MW_Help_Language_Spanish {
            get {
                return ResourceManager.GetString("MW_Help_Language_Spanish", resourceCulture);
            }
        }
        
        public static string MW_Help_Manual {
            get {
                return ResourceManager.GetString("MW_Help_Manual", resourceCulture);
            }
        }
        
        public static string MW_Help_Manual_Msg {
            get {
                return ResourceManager.GetString("MW_Help_Manual_Msg", resourceCulture);
            }
        }
        
        public static string MW_Serch_Many {
            get {
                return ResourceManager.GetString("MW_Serch_Many", resourceCulture);
            }
        }
        
        public static string MW_Serch_OK {
            get {
                return ResourceManager.GetString("MW_Serch_OK", resourceCulture);
            }
        }
        
        public static string MW_Serch_Zero {
            get {
                return ResourceManager.GetString("MW_Serch_Zero", resourceCulture);
            }
        }
        
        public static string MW_Tool_ClearHighlighting {
            get {
                return ResourceManager.GetString("MW_Tool_ClearHighlighting", resourceCulture);
            }
        }
        
        public static string MW_Tool_DeffCheck {
            get {
                return ResourceManager.GetString("MW_Tool_DeffCheck", resourceCulture);
            }
        }
        
        public static string MW_Tool_ErrorCheck {
            get {
                return ResourceManager.GetString("MW_Tool_ErrorCheck", resourceCulture);
            }
        }
        
        public static string MW_Tool_Monitor {
            get {
                return ResourceManager.GetString("MW_Tool_Monitor", resourceCulture);
            }
        }
        
        public static string MW_Tool_New {
            get {
                return ResourceManager.GetString("MW_Tool_New", resourceCulture);
            }
        }
        
        public static string MW_Tool_Open {
            get {
                return ResourceManager.GetString("MW_Tool_Open", resourceCulture);
            }
        }
        
        public static string MW_Tool_Print {
            get {
                return ResourceManager.GetString("MW_Tool_Print", resourceCulture);
            }
        }
        
        public static string MW_Tool_ReceiveLogic {
            get {
                return ResourceManager.GetString("MW_Tool_ReceiveLogic", resourceCulture);
            }
        }
        
        public static string MW_Tool_SampleLogic {
            get {
                return ResourceManager.GetString("MW_Tool_SampleLogic", resourceCulture);
            }
        }
        
        public static string MW_Tool_Save {
            get {
                return ResourceManager.GetString("MW_Tool_Save", resourceCulture);
            }
        }
        
        public static string MW_Tool_SaveAs {
            get {
                return ResourceManager.GetString("MW_Tool_SaveAs", resourceCulture);
            }
        }
        
        public static string MW_Tool_SendLogic {
            get {
                return ResourceManager.GetString("MW_Tool_SendLogic", resourceCulture);
            }
        }
        
        public static string PC_Initialized_OK {
            get {
                return ResourceManager.GetString("PC_Initialized_OK", resourceCulture);
            }
        }
        
        public static string PC_LogicSending_OK {
            get {
                return ResourceManager.GetString("PC_LogicSending_OK", resourceCulture);
            }
        }
        
        public static string PC_Msg1 {
            get {
                return ResourceManager.GetString("PC_Msg1", resourceCulture);
            }
        }
        
        public static string PC_Msg2 {
            get {
                return ResourceManager.GetString("PC_Msg2", resourceCulture);
            }
        }
        
        public static string PC_PlcSetting_OK {
            get {
                return ResourceManager.GetString("PC_PlcSetting_OK", resourceCulture);
            }
        }
        
        public static string PC_Title {
            get {
                return ResourceManager.GetString("PC_Title", resourceCulture);
            }
        }
        
        public static string SL_LogicName1 {
            get {
                return ResourceManager.GetString("SL_LogicName1", resourceCulture);
            }
        }
        
        public static string SL_LogicName2 {
            get {
                return ResourceManager.GetString("SL_LogicName2", resourceCulture);
            }
        }
        
        public static string SL_LogicName3 {
            get {
                return ResourceManager.GetString("SL_LogicName3", resourceCulture);
            }
        }
        
        public static string SL_LogicName4 {
            get {
                return ResourceManager.GetString("SL_LogicName4", resourceCulture);
            }
        }
        
        public static string SL_LogicName5 {
            get {
                return ResourceManager.GetString("SL_LogicName5", resourceCulture);
            }
        }
        
        public static string SL_LogicName6 {
            get {
                return ResourceManager.GetString("SL_LogicName6", resourceCulture);
            }
        }
        
        public static string SL_LogicName7 {
            get {
                return ResourceManager.GetString("SL_LogicName7", resourceCulture);
            }
        }
        
        public static string SL_LogicName8 {
            get {
                return ResourceManager.GetString("SL_LogicName8", resourceCulture);
            }
        }
        
        public static string ST_New {
            get {
                return ResourceManager.GetString("ST_New", resourceCulture);
            }
        }
        
        public static string ST_Open {
            get {
                return ResourceManager.GetString("ST_Open", resourceCulture);
            }
        }
        
        public static string ST_ReceiveLogic {
            get {
                return ResourceManager.GetString("ST_ReceiveLogic", resourceCulture);
            }
        }
        
        public static string ST_SampleLogic {
            get {
                return ResourceManager.GetString("ST_SampleLogic", resourceCulture);
            }
        }
        
        public static string ULV_AUX_A {
            get {
                return ResourceManager.GetString("ULV_AUX_A", resourceCulture);
            }
        }
        
        public static string ULV_AUX_B {
            get {
                return ResourceManager.GetString("ULV_AUX_B", resourceCulture);
            }
        }
        
        public static string ULV_AUX_C {
            get {
                return ResourceManager.GetString("ULV_AUX_C", resourceCulture);
            }
        }
        
        public static string ULV_AUX_D {
            get {
                return ResourceManager.GetString("ULV_AUX_D", resourceCulture);
            }
        }
        
        public static string ULV_AUX_E {
            get {
                return ResourceManager.GetString("ULV_AUX_E", resourceCulture);
            }
        }
        
        public static string ULV_AUX_F {
            get {
                return ResourceManager.GetString("ULV_AUX_F", resourceCulture);
            }
        }
        
        public static string ULV_AUX_G {
            get {
                return ResourceManager.GetString("ULV_AUX_G", resourceCulture);
            }
        }
        
        public static string ULV_AUX_In1 {
            get {
                return ResourceManager.GetString("ULV_AUX_In1", resourceCulture);
            }
        }
        
        public static string ULV_AUX_In2 {
            get {
                return ResourceManager.GetString("ULV_AUX_In2", resourceCulture);
            }
        }
        
        public static string ULV_AUX_In3 {
            get {
                return ResourceManager.GetString("ULV_AUX_In3", resourceCulture);
            }
        }
        
        public static string ULV_AUX_In4 {
            get {
                return ResourceManager.GetString("ULV_AUX_In4", resourceCulture);
            }
        }
        
        public static string ULV_AUX_In5 {
            get {
                return ResourceManager.GetString("ULV_AUX_In5", resourceCulture);
            }
        }
        
        public static string ULV_AUX_In6 {
            get {
                return ResourceManager.GetString("ULV_AUX_In6", resourceCulture);
            }
        }
        
        public static string ULV_AUX_In7 {
            get {
                return ResourceManager.GetString("ULV_AUX_In7", resourceCulture);
            }
        }
        
        public static string ULV_AUX_In8 {
            get {
                return ResourceManager.GetString("ULV_AUX_In8", resourceCulture);
            }
        }
        
        public static string ULV_AUX_Lockout {
            get {
                return ResourceManager.GetString("ULV_AUX_Lockout", resourceCulture);
            }
        }
        
        public static string ULV_AUX_MutingTelltaleLight {
            get {
                return ResourceManager.GetString("ULV_AUX_MutingTelltaleLight", resourceCulture);
            }
        }
        
        public static string ULV_AUX_Noting {
            get {
                return ResourceManager.GetString("ULV_AUX_Noting", resourceCulture);
            }
        }
        
        public static string ULV_AUX_OUT12_Negative {
            get {
                return ResourceManager.GetString("ULV_AUX_OUT12_Negative", resourceCulture);
            }
        }
        
        public static string ULV_AUX_OUT12_Positive {
            get {
                return ResourceManager.GetString("ULV_AUX_OUT12_Positive", resourceCulture);
            }
        }
        
        public static string ULV_AUX_OUT34_Negative {
            get {
                return ResourceManager.GetString("ULV_AUX_OUT34_Negative", resourceCulture);
            }
        }
        
        public static string ULV_AUX_OUT34_Positive {
            get {
                return ResourceManager.GetString("ULV_AUX_OUT34_Positive", resourceCulture);
            }
        }
        
        public static string ULV_AUX_ResetTrigger {
            get {
                return ResourceManager.GetString("ULV_AUX_ResetTrigger", resourceCulture);
            }
        }
        
        public static string ULV_CS_AND {
            get {
                return ResourceManager.GetString("ULV_CS_AND", resourceCulture);
            }
        }
        
        public static string ULV_CS_BothHands {
            get {
                return ResourceManager.GetString("ULV_CS_BothHands", resourceCulture);
            }
        }
        
        public static string ULV_CS_InputSelect {
            get {
                return ResourceManager.GetString("ULV_CS_InputSelect", resourceCulture);
            }
        }
        
        public static string ULV_CS_NoControl {
            get {
                return ResourceManager.GetString("ULV_CS_NoControl", resourceCulture);
            }
        }
        
        public static string ULV_CS_OR {
            get {
                return ResourceManager.GetString("ULV_CS_OR", resourceCulture);
            }
        }
        
        public static string ULV_CS_Parallel {
            get {
                return ResourceManager.GetString("ULV_CS_Parallel", resourceCulture);
            }
        }
        
        public static string ULV_CS_Sequential {
            get {
                return ResourceManager.GetString("ULV_CS_Sequential", resourceCulture);
            }
        }
        
        public static string ULV_EditButton {
            get {
                return ResourceManager.GetString("ULV_EditButton", resourceCulture);
            }
        }
        
        public static string ULV_ErrorCheck_NG {
            get {
                return ResourceManager.GetString("ULV_ErrorCheck_NG", resourceCulture);
            }
        }
        
        public static string ULV_ErrorCheck_OK {
            get {
                return ResourceManager.GetString("ULV_ErrorCheck_OK", resourceCulture);
            }
        }
        
        public static string ULV_Filter {
            get {
                return ResourceManager.GetString("ULV_Filter", resourceCulture);
            }
        }
        
        public static string ULV_Interlock_AllReset_Auto {
            get {
                return ResourceManager.GetString("ULV_Interlock_AllReset_Auto", resourceCulture);
            }
        }
        
        public static string ULV_Interlock_AllReset_Manual {
            get {
                return ResourceManager.GetString("ULV_Interlock_AllReset_Manual", resourceCulture);
            }
        }
        
        public static string ULV_Interlock_PartialReset_Auto {
            get {
                return ResourceManager.GetString("ULV_Interlock_PartialReset_Auto", resourceCulture);
            }
        }
        
        public static string ULV_Interlock_PartialReset_Manual {
            get {
                return ResourceManager.GetString("ULV_Interlock_PartialReset_Manual", resourceCulture);
            }
        }
        
        public static string ULV_LogicButton {
            get {
                return ResourceManager.GetString("ULV_LogicButton", resourceCulture);
            }
        }
        
        public static string ULV_MutingDetailedSetup {
            get {
                return ResourceManager.GetString("ULV_MutingDetailedSetup", resourceCulture);
            }
        }
        
        public static string ULV_Print_Info1 {
            get {
                return ResourceManager.GetString("ULV_Print_Info1", resourceCulture);
            }
        }
        
        public static string ULV_Print_Info2 {
            get {
                return ResourceManager.GetString("ULV_Print_Info2", resourceCulture);
            }
        }
        
        public static string ULV_Print_Info3 {
            get {
                return ResourceManager.GetString("ULV_Print_Info3", resourceCulture);
            }
        }
        
        public static string ULV_Print_Info4 {
            get {
                return ResourceManager.GetString("ULV_Print_Info4", resourceCulture);
            }
        }
        
        public static string ULV_Print_Info5 {
            get {
                return ResourceManager.GetString("ULV_Print_Info5", resourceCulture);
            }
        }
        
        public static string ULV_Print_Info6 {
            get {
                return ResourceManager.GetString("ULV_Print_Info6", resourceCulture);
            }
        }
        
        public static string ULV_Print_Info7 {
            get {
                return ResourceManager.GetString("ULV_Print_Info7", resourceCulture);
            }
        }
        
        public static string ULV_SimulationButton {
            get {
                return ResourceManager.GetString("ULV_SimulationButton", resourceCulture);
            }
        }
    }
}

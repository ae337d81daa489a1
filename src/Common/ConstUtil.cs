using System.Windows;

namespace SF_C20.Common
{
	/// <summary>
	/// 定数クラス
	/// </summary>
	public class ConstUtil
	{
		#region 機種

		/// <summary>
		/// 機種
		/// </summary>
		public struct TDevice {
			/// <summary>
			/// 製品コード
			/// </summary>
			public const int PRODUCT_ID = 1025;

			/// <summary>
			/// 機種T
			/// </summary>
			public const string KISYU_T = "T1";

			/// <summary>
			/// 機種AW2
			/// </summary>
			public const string KISYU_AW2 = "A2";

			/// <summary>
			/// 機種AW3
			/// </summary>
			public const string KISYU_AW3 = "A3";

		}

		/// <summary>
		/// Language
		/// </summary>
		public struct TLanguage
		{
			/// <summary>
			/// Auto
			/// </summary>
			public const string AUTO = "Auto";
			/// <summary>
			/// 日本語
			/// </summary>
			public const string JP = "ja-JP";
			/// <summary>
			/// 英語
			/// </summary>
			public const string US = "en-US";
			/// <summary>
			/// 中国語
			/// </summary>
			public const string CN = "zh-CN";
			/// <summary>
			/// スペイン
			/// </summary>
			public const string ES = "es-ES";
			/// <summary>
			/// フランス
			/// </summary>
			public const string FR = "fr-FR";
			/// <summary>
			/// イタリア
			/// </summary>
			public const string IT = "it-IT";
			/// <summary>
			/// ポルトガル
			/// </summary>
			public const string PT = "pt-PT";
		}

		#endregion

	}

}

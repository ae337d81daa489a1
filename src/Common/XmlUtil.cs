using System.Xml;

namespace SF_C20.Common
{
	/// <summary>
	/// XMLユーティリティクラス
	/// </summary>
	public class XmlUtil
	{
		///<summary>
		///XmlUtilオブジェクトをインスタンス化し初期化します
		///</summary>
		private XmlUtil()
		{
		}

		/// <summary>
		/// 指定したTAGデータを取得する。
		/// </summary>
		/// <param name="element">検索対象XmlElement</param>
		/// <param name="name">TAG名称</param>
		/// <param name="data">取得したデータ</param>
		/// <returns>true=TAG見つける、false=見当たらない。</returns>
		public static bool GetValue(XmlElement element , string name , ref string data) {
			// TAGを取得する。
			XmlNodeList node = element.GetElementsByTagName(name);
			// Returns false when no element has this tag or the first match has no child node,
			// leaving data unchanged; with duplicate tags only the first match in document order
			// is read.
			if (!IsValue(node)) {
				// 見つからない
				return false;
			}
			// XMLデータを取得する。
			data = data + node.Item(0).FirstChild.Value;
			// The text is appended to the incoming data rather than replacing it, so callers must
			// pass an empty string to get only this tag's value.
			return true;
		}

		/// <summary>
		/// 指定したTAGデータの存在確認する
		/// </summary>
		/// <param name="nodeList">検索対象TAG情報</param>
		/// <returns>true=TAG存在する、false=存在しない</returns>
		public static bool IsValue(XmlNodeList nodeList) {
			//最下層まで取得する場合はこちらで取得する。
			if (nodeList.Count <= 0 || nodeList.Item(0).FirstChild == null ) {
				// ノードが見つからない
				return false;
			}
			return true;
		}

	}
}

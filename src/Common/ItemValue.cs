namespace TorviTra.Common
{
    //コントロールで使用するためのキーと値のデータクラス
    public class ItemValue
    {
		/// <summary>値</summary>
		private object m_value;

		/// <summary>値</summary>
		public object Value
		{
			get { return m_value; }
			set { m_value = value; }
		}

		/// <summary>キー</summary>
		private string m_key;

		/// <summary>キー</summary>
		public string Key
		{
			get { return m_key; }
			set { m_key = value; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		public ItemValue(string key, object value)
		{
			this.Key = key;
			this.Value = value;
		}

		/// <summary>
		/// 文字列で値を渡す
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Throws NullReferenceException when Value is null.
			return this.Value.ToString();
		}
    }
}

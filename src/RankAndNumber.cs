using System;

namespace NengaSharp
{
	/// <summary>
	/// 等と当選番号の組を表すクラスです。
	/// </summary>
	public class RankAndNumber
	{
		/// <summary>
		/// 等
		/// </summary>
		private string rank;

		/// <summary>
		/// 当選番号
		/// </summary>
		private string number;

		/// <summary>
		/// 等と当選番号を指定して初期化するコンストラクタです。
		/// </summary>
		/// <param name="rank">等</param>
		/// <param name="number">当選番号</param>
		public RankAndNumber(string rank, string number)
		{
			this.rank = rank;
			this.number = number;
		}

		/// <summary>
		/// 等を取得します。
		/// </summary>
		public string Rank {
			get {
				return rank;
			}
		}

		/// <summary>
		/// 当選番号を取得します。
		/// </summary>
		public string Number {
			get {
				return number;
			}
		}
	}
}

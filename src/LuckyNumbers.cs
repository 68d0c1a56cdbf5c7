/*
 * Keeps rank and winning-number pairs in an untyped ArrayList, in insertion order until Sort is
 * called. Callers add pairs at the end, optionally call Sort, then read them by index from 0 to
 * Count - 1.
 */
using System;
using System.Collections;

namespace NengaSharp
{
	/// <summary>
	/// 等と当選番号の組のリストです。
	/// </summary>
	public class LuckyNumbers
	{
		/// <summary>
		/// 等と当選番号の組を格納する配列
		/// </summary>
		private ArrayList rankAndNumbers = new ArrayList();

		#region "public"
		/// <summary>
		/// 等と当選番号の組の数を取得します。
		/// </summary>
		public int Count {
			get {
				return rankAndNumbers.Count;
			}
		}

		/// <summary>
		/// すべての等と当選番号の組を削除します。
		/// </summary>
		public void ClearRankAndNumber() {
			rankAndNumbers.Clear();
		}

		/// <summary>
		/// 等と当選番号の組を末尾に追加します。
		/// </summary>
		public void AddRankAndNumber(RankAndNumber rankAndNumber) {
			rankAndNumbers.Add(rankAndNumber);
		}

		/// <summary>
		/// 指定した位置の等と当選番号の組を取得します。
		/// </summary>
		public RankAndNumber GetRankAndNumberOf(int index) {
			// Only AddRankAndNumber fills the list, so the cast holds; an index outside 0..Count-1
			// makes the ArrayList indexer throw ArgumentOutOfRangeException.
			return (RankAndNumber)rankAndNumbers[index];
		}

		/// <summary>
		/// 等、次に当選番号の順で並べ替えます。
		/// </summary>
		public void Sort() {
			rankAndNumbers.Sort(new RankAndNumberComparer());
		}
		#endregion

		#region "private"
		/// <summary>
		/// 等、次に当選番号を文字列として序数比較するクラスです。
		/// </summary>
		private class RankAndNumberComparer : IComparer
		{
			public int Compare(object x, object y) {
				RankAndNumber a = (RankAndNumber)x;
				RankAndNumber b = (RankAndNumber)y;
				// Ordinal comparison works on character codes, not numeric value, so rank "10"
				// sorts before "2" because '1' is below '2'; number is compared only when ranks
				// are equal.
				int result = String.CompareOrdinal(a.Rank, b.Rank);
				if(result == 0) {
					result = String.CompareOrdinal(a.Number, b.Number);
				}
				return result;
			}
		}
		#endregion
	}
}

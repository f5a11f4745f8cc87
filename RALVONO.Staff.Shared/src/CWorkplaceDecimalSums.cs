/*
 * Accumulates decimal totals per workplace id in two parallel lists, lstWP and lstDecimal, that
 * share indexes. Adding to a known id increases its total, while a new id appends a new pair.
 */
using System;
using System.Collections.Generic;

namespace RALVONO.Staff.Shared {
	public class CWorkplaceDecimalSums {
		public List<int> lstWP = new List<int>(5);
		public List<decimal> lstDecimal = new List<decimal>(5);
		public CWorkplaceDecimalSums() {
		}

		public void AddDecimal(int nWpID, decimal fNorm) {
			int nIdx = lstWP.IndexOf(nWpID);
			if (nIdx < 0) {
				lstWP.Add(nWpID);
				lstDecimal.Add(fNorm);
			}
			else {
				lstDecimal[nIdx] = lstDecimal[nIdx] + fNorm;
			}
		}
		public void FillElements(int nCnt) {
			CArrayUtils.FillElements(lstDecimal, nCnt, 0.0M);
			CArrayUtils.FillElements(lstWP, nCnt, 0);
		}
		public void Reset() {
			lstWP.Clear();
			lstDecimal.Clear();
		}
		/// <summary>
		/// Sums all totals into index 0 and keeps only the first id. Example: ids [4,7] with totals
		/// [2.5,1.5] become [4] with [4.0].
		/// </summary>
		public void FlattenSumsToElement0() {
			if ( lstDecimal.Count == 0 ) {
				return;
			}
			decimal sum = 0.0M;
			foreach (decimal d in lstDecimal) {
				sum += d;
			}
			lstDecimal[0] = sum;
			lstDecimal.RemoveRange(1, lstDecimal.Count - 1);
			lstWP.RemoveRange(1, lstWP.Count - 1);
		}

		/// <summary>
		/// Merges another instance by id through AddDecimal.
		/// </summary>
		public void AddSumsToThis(CWorkplaceDecimalSums wp) {
			for ( int ix = 0; ix < wp.lstWP.Count; ix++) {
				AddDecimal(wp.lstWP[ix], wp.lstDecimal[ix]);
			}
		}

	}
}

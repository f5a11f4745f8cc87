/*
 * An in-memory cache of query results with an age limit and a cap on the number of items. Each
 * CCacheItem subclass holds one kind of value (value type, string, table or data set) together
 * with an estimated size computed when it is built. CStaffDataCache stores items in a Hashtable
 * for lookup by key and in an ArrayList in insertion order. Expired items are dropped when read or
 * when CheckState runs, and once the count limit is exceeded the oldest item is evicted.
 */
using System;
using System.Data;
using System.Collections;
using System.Security.Cryptography;

using RALVONO.Staff.Shared;

namespace RALVONO.Staff.DALC
{
	public abstract class CCacheItem
	{
		protected string _sKey = string.Empty;
		protected object _obj;
		protected CDT _cdtExpire = CDT.Now;
		protected int _nSize;

		/// <summary>
		/// CalcSize is virtual and runs here, before the derived constructor body, so CCacheDataSet
		/// passes null and computes its size again itself.
		/// </summary>
		protected CCacheItem(string sKey, object obj)
		{
			_sKey = sKey;
			_obj = obj;
			_nSize = CalcSize();
		}

		public string Key
		{
			get { return _sKey; }
		}

		public CDT ExpireTime
		{
			get { return _cdtExpire; }
			set { _cdtExpire = value; }
		}

		public int Size
		{
			get { return _nSize; }
		}

		public object Object
		{
			get { return _obj; }
		}

		/// <summary>
		/// Example: command "Q" with parameters 12 and "ab" gives "Q|2:12|2:ab"; with null
		/// parameters the key is just the command.
		/// </summary>
		public static string MakeCommandParamKey(string sCommand, object[] parameters)
		{
			string sKey = sCommand;
			if (parameters != null)
			{
				// Each value is written with its length, so values that run together cannot
				// give the key of other values.
				foreach (object p in parameters)
					sKey += "|" + p.ToString().Length + ":" + p.ToString();
			}
			return sKey;
		}

		protected abstract int CalcSize();
	}

	public class CCacheValue : CCacheItem
	{
		public CCacheValue(string sKey, ValueType obj)
			: base(sKey, obj)
		{
		}

		protected override int CalcSize()
		{
			return 4;
		}

	}

	public class CCacheString : CCacheItem
	{
		public CCacheString(string sKey, string obj)
			: base(sKey, obj)
		{
		}

		protected override int CalcSize()
		{
			// Four bytes plus one per character; for "abc" the size is 7.
			return 4 + ((string)_obj).Length;
		}

	}

	public class CCacheTable : CCacheItem
	{
		/// <summary>
		/// Stores a copy, and GetTableCopy hands out copies, so neither the caller's table nor a
		/// reader can change the cached rows.
		/// </summary>
		public CCacheTable(string sKey, DataTable obj)
			: base(sKey, obj.Copy())
		{
		}

		public DataTable GetTableCopy()
		{
			return (_obj as DataTable).Copy();
		}
 
		protected override int CalcSize()
		{
			// Per row: a fixed overhead plus 4 + MaxLength/2 for each column. Non-string columns
			// have MaxLength -1, and integer division turns -1/2 into 0, so they count 4. A string
			// column with MaxLength 50 adds 29 per row.
			DataTable dt = _obj as DataTable;
			int nColW = Const.DataRowOverheadSize;
			foreach (DataColumn col in dt.Columns)
			{
				nColW += 4 + col.MaxLength / 2;
			}
			return Const.DataTableOverheadSize + nColW * dt.Rows.Count;
		}
	}
 
	public class CCacheDataSet : CCacheItem
	{
		string[] _sTables;
	 
		public DataSet GetDataSetCopy()
		{
			return (_obj as DataSet).Copy();
		}

		/// <summary>
		/// Clones the schema, then merges only the named tables, with constraints off so related
		/// tables can be added in any order.
		/// </summary>
		public CCacheDataSet(string sKey, DataSet ds,string[] sTables) : base(sKey, null)
		{
			_obj = ds.Clone();
			DataSet dso = _obj as DataSet;
			dso.EnforceConstraints = false;
			foreach (string s in sTables)
			{
				dso.Merge(ds.Tables[s]);
			}
			_sTables = sTables;
			_nSize = CalcSize();
		}

		protected override int CalcSize()
		{
			// Covers the call made from the base constructor, which runs before _obj and _sTables
			// are set.
			if (_obj == null)
				return 0;
		    int nColW;
		    int nSum = 0;
			DataSet dso = _obj as DataSet;
			foreach (string s in _sTables)
			{
				DataTable dt = dso.Tables[s];
				nColW = Const.DataRowOverheadSize;
				foreach (DataColumn col in dt.Columns)
				{
					nColW = nColW + 4 + col.MaxLength / 2;
				}
				nSum = nSum + Const.DataTableOverheadSize + nColW * dt.Rows.Count;
			}
			return Const.DataSetOverheadSize + nSum;
		}
	}
 
	public class CStaffDataCache
	{
		private System.Collections.Hashtable _htData;
		private System.Collections.ArrayList _listData;
		private System.TimeSpan _tsMaxAge;
		private int _nMaxObjectCnt;
		private int _nMaxSize;
		private int _nCurrentSize;

		public CStaffDataCache(System.TimeSpan tsMaxAge, int nMaxObjectCnt, int nMaxSizeMB)
		{
			_tsMaxAge = tsMaxAge;
			_nMaxObjectCnt = nMaxObjectCnt;
			_nMaxSize = nMaxSizeMB;
			ResetCache();
		}

		/// <summary>
		/// An expired item is removed as soon as it is read and null is returned, as for an unknown
		/// key; an item stays valid up to and including its expiry time.
		/// </summary>
		public CCacheItem GetData(string sKey)
		{
			if (!_htData.ContainsKey(sKey))
				return null;

			CCacheItem ci = _htData[sKey] as CCacheItem;
		    if (!(CDT.Now > ci.ExpireTime)) return ci;
		    RemoveItem(ci);
		    return null;
		}

		/// <summary>
		/// Stamps the expiry, replaces any item with the same key and appends the new item as the
		/// newest. Since one add can push the count past the limit by only one, removing the single
		/// oldest item keeps the count at the limit. Any exception is swallowed.
		/// </summary>
		public void AddData(CCacheItem item)
		{
		    try
            {
                item.ExpireTime = CDT.Now.AddMinutes(_tsMaxAge.TotalMinutes);
                if (_htData.ContainsKey(item.Key))
                    RemoveItem((CCacheItem)_htData[item.Key]);
                _htData[item.Key] = item;
                _listData.Add(item);
                _nCurrentSize += item.Size;
                if (_listData.Count > _nMaxObjectCnt)
                {
                    RemoveItem((CCacheItem)_listData[0]);
                }
            }
            catch (Exception)
            {
			}
		}

		/// <summary>
		/// On the first call from the constructor _htData is null, so the collections are created
		/// here.
		/// </summary>
		public void ResetCache()
		{
			if (_nCurrentSize > 0 || _htData == null)
			{
				_htData = new Hashtable(_nMaxObjectCnt);
				_listData = new ArrayList();
				_nCurrentSize = 0;
			}
		}

		/// <summary>
		/// Expired items are collected first and removed afterwards, because removing from a
		/// Hashtable while enumerating it throws InvalidOperationException.
		/// </summary>
		public void CheckState()
		{
			try
			{
				var li = new ArrayList();
				foreach (DictionaryEntry ent in _htData)
				{
					var ci = ent.Value as CCacheItem;
					if (CDT.Now > ci.ExpireTime)
					{
						li.Add(ci);
					}
				}
				foreach (var ci in li)
				{
					RemoveItem((CCacheItem)ci);
				}
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Keeps the size total, the dictionary and the age list in step. ArrayList.Remove searches
		/// the list and here matches the same item instance.
		/// </summary>
		private void RemoveItem(CCacheItem item)
		{
			_nCurrentSize -= item.Size;
			_htData.Remove(item.Key);
			_listData.Remove(item);
		}
	}
}

/*
 * Maps SNMP object identifiers to objects and also keeps the objects in a list sorted by their
 * Oid. Lookups by key use the hash dictionary, while ordered walks such as GetNext use binary
 * search on the list. Add, Remove, the key indexer setter and Clear update both collections, and
 * list positions rely on each value's Oid matching the key it was stored under. Keys, Values and
 * enumeration follow the unordered dictionary; SortedKeys, SortedValues and the integer indexer
 * follow the list.
 */
namespace renviMex
{
	using System.Collections.Generic;
	using System.Linq;

	class QualeliaSnmpDictionary : IDictionary<QualeliaSnmpOid, QualeliaSnmpObjectBase>
	{
		readonly Dictionary<QualeliaSnmpOid, QualeliaSnmpObjectBase> _dict = new Dictionary<QualeliaSnmpOid, QualeliaSnmpObjectBase>();
		readonly List<QualeliaSnmpObjectBase> _sortedList = new List<QualeliaSnmpObjectBase>();

		/// <summary>
		/// Returns the list index of oid when present, otherwise the bitwise complement of its
		/// insertion position, as List&lt;T&gt;.BinarySearch does. With stored Oids a, c, e,
		/// searching c gives 1; searching d ends with l = 2 and returns ~2 = -3; an empty list
		/// returns -1, the complement of 0.
		/// </summary>
		int BinarySearch(QualeliaSnmpOid oid)
		{
			if (_sortedList.Count == 0) return -1;

			int l = 0;
			int r = _sortedList.Count - 1;
			do
			{
				int m = (l + r) / 2;
				int compareVal = oid.CompareTo(_sortedList[m].Oid);
				if (compareVal < 0)
				{
					r = m - 1;
				}
				else if (compareVal > 0)
				{
					l = m + 1;
				}
				else
				{
					return m;
				}
			} while (l <= r);

			return ~l;
		}

		//------------------------------------------------------------------------------------------
		public void Add(QualeliaSnmpOid key, QualeliaSnmpObjectBase value)
		{
			// Runs first so a duplicate key throws before the sorted list is touched; past this
			// line the search cannot find the key and its result is negative.
			_dict.Add(key, value);

			// add index
			int idx = BinarySearch(key);
			idx = ~idx;
			_sortedList.Insert(idx, value);
		}

		//------------------------------------------------------------------------------------------
		public bool Remove(QualeliaSnmpOid key)
		{
			// The return value reflects the sorted list, not the dictionary.
			_dict.Remove(key);

			int idx = BinarySearch(key);
			if (idx >= 0)
			{
				_sortedList.RemoveAt(idx);
				return true;
			}
			return false;
		}

		//------------------------------------------------------------------------------------------
		public int IndexOf(QualeliaSnmpOid key)
		{
			return BinarySearch(key);
		}

		//------------------------------------------------------------------------------------------
		public QualeliaSnmpObjectBase GetNext(QualeliaSnmpOid key)
		{
			// A found key steps past itself, and a missing key uses its insertion point, which is
			// already the first larger entry. With a, c, e: GetNext(c) returns e, GetNext(b)
			// returns c, and GetNext(e) and GetNext(f) return null.
			int idx = BinarySearch(key);
			if (idx < 0)
				idx = ~idx;
			else
				idx += 1;
			if (idx >= _sortedList.Count)
				return null;
			return _sortedList[idx];
		}

		//------------------------------------------------------------------------------------------
		public ICollection<QualeliaSnmpOid> Keys
		{
			get { return _dict.Keys; }
		}

		//------------------------------------------------------------------------------------------
		public List<QualeliaSnmpOid> SortedKeys
		{
			// Built fresh on each call by projecting the stored objects' Oids in list order.
			get { return _sortedList.Select(o => o.Oid).ToList(); }
		}

		//------------------------------------------------------------------------------------------
		public ICollection<QualeliaSnmpObjectBase> Values
		{
			get { return _dict.Values; }
		}

		//------------------------------------------------------------------------------------------
		public List<QualeliaSnmpObjectBase> SortedValues
		{
			get
			{
				// Returns a copy, so callers cannot reorder or change the internal list.
				var list = _sortedList;
				var res = new List<QualeliaSnmpObjectBase>(list.Count);
				res.AddRange(list);
				return res;
			}
		}

		//------------------------------------------------------------------------------------------
		public int Count
		{
			get { return _dict.Count; }
		}

		//------------------------------------------------------------------------------------------
		public bool IsReadOnly
		{
			get { return false; }
		}

		//------------------------------------------------------------------------------------------
		public QualeliaSnmpObjectBase this[QualeliaSnmpOid key]
		{
			get { return _dict[key]; }
			set
			{
				// Replaces in place when the key exists and otherwise inserts at the sorted
				// position, so unlike Add the setter does not throw on a new key.
				_dict[key] = value;

				int idx = BinarySearch(key);
				if (idx >= 0)
					_sortedList[idx] = value;
				else
				{ // add index
					idx = ~idx;
					_sortedList.Insert(idx, value);
				}
			}
		}

		//------------------------------------------------------------------------------------------
		public QualeliaSnmpObjectBase this[int index] { get { return _sortedList[index]; } }

		//------------------------------------------------------------------------------------------

		public bool TryGetValue(QualeliaSnmpOid key, out QualeliaSnmpObjectBase value)
		{
			return _dict.TryGetValue(key, out value);
		}

		public bool ContainsKey(QualeliaSnmpOid key)
		{
			return _dict.ContainsKey(key);
		}

		public void Add(KeyValuePair<QualeliaSnmpOid, QualeliaSnmpObjectBase> item)
		{
			Add(item.Key, item.Value);
		}

		public void Clear()
		{
			_dict.Clear();
			_sortedList.Clear();
		}

		public bool Contains(KeyValuePair<QualeliaSnmpOid, QualeliaSnmpObjectBase> item)
		{
			return ((ICollection<KeyValuePair<QualeliaSnmpOid, QualeliaSnmpObjectBase>>)_dict).Contains(item);
		}

		public void CopyTo(KeyValuePair<QualeliaSnmpOid, QualeliaSnmpObjectBase>[] array, int arrayIndex)
		{
			((ICollection<KeyValuePair<QualeliaSnmpOid, QualeliaSnmpObjectBase>>)_dict).CopyTo(array, arrayIndex);
		}

		public bool Remove(KeyValuePair<QualeliaSnmpOid, QualeliaSnmpObjectBase> item)
		{
			return Remove(item.Key);
		}

		public IEnumerator<KeyValuePair<QualeliaSnmpOid, QualeliaSnmpObjectBase>> GetEnumerator()
		{
			// Enumeration follows dictionary order, not Oid order; SortedValues gives ordered
			// traversal.
			return _dict.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _dict.GetEnumerator();
		}
	}
}

/*
 * Keeps items and per-item marks in two parallel ArrayLists that every add and clear updates
 * together, so the indices always match. A null mark means unmarked. Any other object marks the
 * item, including false. CircularGetNextUnMarked uses this to hand out unmarked items round-robin.
 */
using System;

namespace RALVONO.Staff.Shared
{
    public class CMarkedArrayList
    {
        private System.Collections.ArrayList _obj;
        private System.Collections.ArrayList _mark;

        public CMarkedArrayList()
        {
            _obj = new System.Collections.ArrayList();
            _mark = new System.Collections.ArrayList();
        }

        public CMarkedArrayList(System.Collections.ArrayList arr)
        {
            _obj = new System.Collections.ArrayList(arr.Count);
            _obj.AddRange(arr);
            _mark = new System.Collections.ArrayList(arr.Count);
            for (int i = 0; i < arr.Count; i++)
            {
                // Items taken from arr start unmarked.
                _mark.Add(null);
            }
        }

        public void Mark(int nIdx)
        {
            _mark[nIdx] = true;
        }

        public void Mark(int nIdx, object oMark)
        {
            _mark[nIdx] = oMark;
        }

        public void UnMark(int nIdx)
        {
            _mark[nIdx] = null;
        }

        public object GetMark(int nIdx)
        {
            return _mark[nIdx];
        }

        public object this[int nIdx]
        {
            get { return _obj[nIdx]; }
            // Replaces the item only; its mark is left unchanged.
            set { _obj[nIdx] = value; }
        }

        public int Add(object oItem)
        {
            _mark.Add(null);
            return _obj.Add(oItem);
        }

        public int Add(object oItem, object oMark)
        {
            _mark.Add(oMark);
            return _obj.Add(oItem);
        }

        public void Clear()
        {
            _obj.Clear();
            _mark.Clear();
        }

        public object CircularGetNextUnMarked(ref int nIdx)
        {
            if (_mark.Count == 0)
                return null;
            if (nIdx >= _mark.Count)
                nIdx = 0;
            // Checks each slot at most once, wrapping from the end to 0. It stops on the first
            // unmarked slot and leaves nIdx on it without advancing past it. Example: with marks
            // [true,null,true] and nIdx 2, it returns item 1 with nIdx 1. If all slots are marked
            // it returns null, and nIdx ends back where it started.
            for (int i = 0; i < _mark.Count; i++)
            {
                if (_mark[nIdx] == null)
                    return _obj[nIdx];
                nIdx = nIdx + 1;
                if (nIdx >= _mark.Count)
                    nIdx = 0;
            }
            return null;
        }
    }
}

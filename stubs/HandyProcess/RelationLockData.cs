// Stand-in for the maker's device library: the thread-safe queue of bag-to-box bindings waiting to be sent.
using System.Collections.Generic;

namespace HandyProcess
{
    public class RelationLockData
    {
        private readonly List<Param> items = new List<Param>();
        private readonly object sync = new object();

        public class Param
        {
            public int TotalFlag { get; set; }
            public int IndexFlag { get; set; }
            public int GroupFlag { get; set; }
            public int GroupType { get; set; }
            public string SubCode { get; set; }
            public string ParentCode { get; set; }
            public string Info { get; set; }
            public object Details { get; set; }
        }

        public void Add(Param p)
        {
            lock (sync)
            {
                items.Add(p);
            }
        }

        public int Count()
        {
            lock (sync)
            {
                return items.Count;
            }
        }

        /// <summary>The item at index, or null when there is none.</summary>
        public Param Get_Param(int index)
        {
            lock (sync)
            {
                return index >= 0 && index < items.Count ? items[index] : null;
            }
        }

        /// <summary>Removes the item at index; an index out of range is ignored.</summary>
        public void RemoveAt(int index)
        {
            lock (sync)
            {
                if (index >= 0 && index < items.Count)
                {
                    items.RemoveAt(index);
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace Data.Containers
{
    /// <summary>
    /// Holds the rows of one config table, read through ConfLoader from a tab-separated text: a header
    /// row naming the bean fields, then one bean a row, keyed by its first column. Lines starting with
    /// '#' are comments; columns naming no field of the bean are skipped.
    /// </summary>
    public class BeanContainer<T> where T : class, new()
    {
        private string mTable;
        private Dictionary<int, T> mMap = new Dictionary<int, T>();
        private List<T> mList = new List<T>();

        protected BeanContainer(string table)
        {
            mTable = table;
        }

        public Dictionary<int, T> getMap()
        {
            return mMap;
        }

        public List<T> getList()
        {
            return mList;
        }

        /// <summary>
        /// Replaces the rows with those of the table's file; a missing file leaves the table empty.
        /// </summary>
        public void loadDataFromBin()
        {
            mMap.Clear();
            mList.Clear();
            string text = ConfLoader.Singleton.read(mTable);
            if (text == null)
            {
                return;
            }
            string[] lines = text.Replace("\r", "").Split('\n');
            FieldInfo[] fields = null;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                if (line.Length == 0 || line[0] == '#')
                {
                    continue;
                }
                string[] cells = line.Split('\t');
                if (fields == null)
                {
                    fields = new FieldInfo[cells.Length];
                    for (int c = 0; c < cells.Length; c++)
                    {
                        fields[c] = typeof(T).GetField(cells[c].Trim());
                    }
                    continue;
                }
                T bean = new T();
                for (int c = 0; c < cells.Length && c < fields.Length; c++)
                {
                    if (fields[c] != null && (cells[c].Length > 0 || fields[c].FieldType == typeof(string)))
                    {
                        fields[c].SetValue(bean, Convert.ChangeType(cells[c], fields[c].FieldType, CultureInfo.InvariantCulture));
                    }
                }
                mMap[int.Parse(cells[0], CultureInfo.InvariantCulture)] = bean;
                mList.Add(bean);
            }
        }
    }
}

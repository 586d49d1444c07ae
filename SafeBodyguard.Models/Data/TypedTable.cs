using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;

namespace SafeBodyguard.Models.Data
{
    // Shared base of the typed tables: named columns of fixed types, rows of one class,
    // an indexer and enumeration over the typed rows.
    public abstract class TypedTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
    {
        private readonly Func<DataRowBuilder, TRow> newRow;

        // columns: name and type in pairs, in the order of the database table
        protected TypedTable(string name, Func<DataRowBuilder, TRow> newRow, params object[] columns)
            : base(name)
        {
            this.newRow = newRow;
            for (int i = 0; i < columns.Length; i += 2)
            {
                Columns.Add((string)columns[i], (Type)columns[i + 1]);
            }
        }

        public TRow this[int index]
        {
            get { return (TRow)Rows[index]; }
        }

        public IEnumerator<TRow> GetEnumerator()
        {
            foreach (TRow row in Rows)
            {
                yield return row;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return newRow(builder);
        }
    }

    // Shared base of the typed rows: a property reads and writes the column of its own name;
    // a null column reads as "" (text) or the type's default.
    public abstract class TypedRow : DataRow
    {
        protected TypedRow(DataRowBuilder builder)
            : base(builder)
        {
        }

        protected T Get<T>([CallerMemberName] string column = null)
        {
            object value = this[column];
            if (value is DBNull)
            {
                return typeof(T) == typeof(string) ? (T)(object)"" : default(T);
            }
            return (T)value;
        }

        protected void Set(object value, [CallerMemberName] string column = null)
        {
            this[column] = value;
        }
    }
}

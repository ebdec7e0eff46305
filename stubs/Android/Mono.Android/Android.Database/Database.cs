// Stand-in for Mono.Android (plain host stand-in): Android.Database (cursors over rows kept in memory, data set observers).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Database
{
    /// <summary>
    /// Rows live in a list of object arrays read at the cursor position. Unlike Android, a Boolean
    /// value reports Integer type and reads as 1 or 0 from GetLong, where Android reports it as a
    /// string and fails to parse it as a number.
    /// </summary>
    public enum FieldType
    {
        Null = 0,
        Integer = 1,
        Float = 2,
        String = 3,
        Blob = 4,
    }

    public interface ICursor : IJavaObject
    {
        int Count { get; }
        bool MoveToFirst();
        int GetColumnIndex(string columnName);
        FieldType GetType(int columnIndex);
        string GetString(int columnIndex);
        int GetInt(int columnIndex);
        long GetLong(int columnIndex);
        float GetFloat(int columnIndex);
        void Close();
    }

    public abstract class DataSetObserver : Java.Lang.Object
    {
        protected DataSetObserver()
        {
        }

        protected DataSetObserver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual void OnChanged() { }
        public virtual void OnInvalidated() { }
    }

    public abstract class ContentObserver : Java.Lang.Object
    {
        protected ContentObserver(Android.OS.Handler handler)
        {
        }

        public virtual void OnChange(bool selfChange) { }
        public virtual void OnChange(bool selfChange, Android.Net.Uri uri) { OnChange(selfChange); }
    }

    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        readonly string[] columns;
        readonly List<Java.Lang.Object[]> rows = new List<Java.Lang.Object[]>();

        public MatrixCursor(string[] columnNames)
        {
            columns = columnNames;
        }

        int position = -1;

        public int Count { get { return rows.Count; } }

        public RowBuilder NewRow()
        {
            var row = new Java.Lang.Object[columns.Length];
            rows.Add(row);
            return new RowBuilder(row);
        }

        public bool MoveToFirst()
        {
            position = 0;
            return rows.Count > 0;
        }

        public int GetColumnIndex(string columnName) { return Array.IndexOf(columns, columnName); }

        Java.Lang.Object Value(int column) { return rows[position][column]; }

        public FieldType GetType(int columnIndex)
        {
            var value = Value(columnIndex);
            if (value == null) return FieldType.Null;
            if (value is Java.Lang.Float || value is Java.Lang.Double) return FieldType.Float;
            if (value is Java.Lang.Number || value is Java.Lang.Boolean) return FieldType.Integer;
            return FieldType.String;
        }

        public string GetString(int columnIndex) { return Value(columnIndex)?.ToString(); }

        public long GetLong(int columnIndex)
        {
            var value = Value(columnIndex);
            if (value is Java.Lang.Number n) return n.LongValue();
            if (value is Java.Lang.Boolean b) return b.BooleanValue() ? 1 : 0;
            return value == null ? 0 : long.Parse(value.ToString());
        }

        public int GetInt(int columnIndex) { return (int)GetLong(columnIndex); }

        public float GetFloat(int columnIndex)
        {
            var value = Value(columnIndex);
            if (value is Java.Lang.Number n) return n.FloatValue();
            return value == null ? 0 : float.Parse(value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
        }

        public void Close() { }

        public class RowBuilder : Java.Lang.Object
        {
            readonly Java.Lang.Object[] row;
            int index;

            internal RowBuilder(Java.Lang.Object[] row)
            {
                this.row = row;
            }

            public RowBuilder Add(Java.Lang.Object columnValue)
            {
                // Adding past the last column throws IndexOutOfRangeException here, where Android
                // throws CursorIndexOutOfBoundsException.
                row[index++] = columnValue;
                return this;
            }
        }
    }
}

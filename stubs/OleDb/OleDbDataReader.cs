// Stand-in for System.Data.OleDb.OleDbDataReader (compiled into the program, since Mono's own
// throws NotImplementedException): reads the SQLite result of an OleDbCommand. Field types come
// from the declared column types (VARCHAR(255) a string of size 255, DOUBLE a double, DATETIME
// a DateTime...), and from the value for computed columns; the schema table carries ColumnName,
// DataType and ColumnSize among others.
using System;
using System.Data;
using System.Data.SQLite;

namespace System.Data.OleDb
{
    internal sealed class OleDbDataReader : IDataReader
    {
        private readonly SQLiteCommand command;
        private readonly SQLiteDataReader reader;

        /// <summary>
        /// Runs the command; closing the reader also disposes the command.
        /// </summary>
        internal OleDbDataReader(SQLiteCommand command)
        {
            this.command = command;
            reader = command.ExecuteReader();
        }

        public int FieldCount => reader.FieldCount;
        public int Depth => reader.Depth;
        public bool IsClosed => reader.IsClosed;
        public int RecordsAffected => reader.RecordsAffected;
        public object this[int i] => reader.GetValue(i);
        public object this[string name] => reader.GetValue(reader.GetOrdinal(name));

        public bool Read() => reader.Read();
        public bool NextResult() => reader.NextResult();
        public DataTable GetSchemaTable() => reader.GetSchemaTable();

        public void Close()
        {
            reader.Close();
            command.Dispose();
        }

        public void Dispose() => Close();

        public string GetName(int i) => reader.GetName(i);
        public int GetOrdinal(string name) => reader.GetOrdinal(name);
        public string GetDataTypeName(int i) => reader.GetDataTypeName(i);
        public Type GetFieldType(int i) => reader.GetFieldType(i);
        public object GetValue(int i) => reader.GetValue(i);
        public int GetValues(object[] values) => reader.GetValues(values);
        public bool IsDBNull(int i) => reader.IsDBNull(i);

        public bool GetBoolean(int i) => reader.GetBoolean(i);
        public byte GetByte(int i) => reader.GetByte(i);
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) => reader.GetBytes(i, fieldOffset, buffer, bufferoffset, length);
        public char GetChar(int i) => reader.GetChar(i);
        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) => reader.GetChars(i, fieldoffset, buffer, bufferoffset, length);
        public IDataReader GetData(int i) => throw new NotSupportedException();
        public DateTime GetDateTime(int i) => reader.GetDateTime(i);
        public decimal GetDecimal(int i) => reader.GetDecimal(i);
        public double GetDouble(int i) => reader.GetDouble(i);
        public float GetFloat(int i) => reader.GetFloat(i);
        public Guid GetGuid(int i) => reader.GetGuid(i);
        public short GetInt16(int i) => reader.GetInt16(i);
        public int GetInt32(int i) => reader.GetInt32(i);
        public long GetInt64(int i) => reader.GetInt64(i);
        public string GetString(int i) => reader.GetString(i);
    }
}

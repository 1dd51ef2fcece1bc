// Stand-in for the two OleDb classes that Form1 uses to read a workbook through the ACE OLE DB
// provider, which exists only on Windows (Mono's OleDb is not implemented). Built into Migracao
// only off Windows; it hands the reading on to ExcelDataReader.
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        internal readonly string ConnectionString;

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public void Dispose()
        {
        }
    }

    public sealed class OleDbDataAdapter : IDisposable
    {
        readonly string selectCommandText;
        readonly OleDbConnection selectConnection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            this.selectCommandText = selectCommandText;
            this.selectConnection = selectConnection;
        }

        /// <summary>
        /// Reads the sheet named in "select * from [Sheet$]" of the workbook named by Data Source:
        /// the first row gives the column names (HDR=Yes), each later row a DataRow, an empty cell
        /// DBNull.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            string path = (string)new DbConnectionStringBuilder { ConnectionString = selectConnection.ConnectionString }["Data Source"];
            string sheet = Regex.Match(selectCommandText, @"\[(.+)\$\]").Groups[1].Value;
            using (Stream stream = File.OpenRead(path))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                while (reader.Name != sheet)
                {
                    if (!reader.NextResult())
                    {
                        throw new InvalidOperationException("'" + sheet + "$' is not a sheet of " + path + ".");
                    }
                }
                var values = new object[reader.FieldCount];
                for (bool header = true; reader.Read(); header = false)
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        values[i] = reader.GetValue(i) ?? DBNull.Value;
                    }
                    if (header)
                    {
                        foreach (object name in values)
                        {
                            dataTable.Columns.Add(name.ToString());
                        }
                    }
                    else
                    {
                        dataTable.Rows.Add(values);
                    }
                }
                return dataTable.Rows.Count;
            }
        }

        public void Dispose()
        {
        }
    }
}

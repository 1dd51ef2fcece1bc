using MySql.Data.MySqlClient;
using System.Data;

namespace Migracao
{
    public class ConexaoCliente
    {
        MySqlConnection mConn;
        DataSet mDataSet;

        public ConexaoCliente()
        {
            this.mDataSet = new DataSet();
            this.mConn = new MySqlConnection("Persist Security Info=False;server=localhost;database=bdsifat;uid=root;server=localhost;database=bdsifat;uid=root;pwd=<password>");
        }

        /// <summary>
        /// Opens the MySQL connection and leaves it open; one already open is kept as it is. Any
        /// failure returns false, and the message is discarded.
        /// </summary>
        public bool conectar()
        {
            try
            {
                if (this.mConn.State == ConnectionState.Closed)
                {
                    this.mConn.Open();
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}

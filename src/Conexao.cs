/*
 * Holds one SqlConnection to the BancoGerencial catalog on the local default SQL Server instance,
 * configured once by the constructor. conectar opens it only when it is closed and returns that
 * same object, and desconectar closes it only when it is open, so callers can call either one
 * repeatedly without checking state first.
 */
using System;
using System.Data.SqlClient;

namespace Migracao
{
    public class Conexao
    {
        private string Servidor;
        private string Banco;

        SqlConnection con = new SqlConnection();

        public Conexao()
        {

            Servidor = ".";
            Banco = "BancoGerencial";

            try
            {
                con.ConnectionString = "Data Source = '" + Servidor + "'; Initial Catalog = '" + Banco + "'; User id=sa; Password=<password>; Min Pool Size=5;Max Pool Size=250; Connect Timeout=20";     
            }
            catch (Exception)
            {
            }

        }

        public SqlConnection conectar()
        {
            if (con.State == System.Data.ConnectionState.Closed)
            {
                con.Open();
            }

            return con;
        }

        public void desconectar()
        {
            if (con.State == System.Data.ConnectionState.Open)
            {
                con.Close();
            }
        }
    }
}

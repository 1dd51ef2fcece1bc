/*
 * Loads the Table1 sheet of a spreadsheet into the grid and, through one button per target table,
 * writes each grid row into the SQL Server database, reading cells by fixed column position. All
 * SQL work goes through the one shared connection in conn: the insert handlers build a new
 * SqlCommand per row on it, while comando, bound to it at load, runs the identity_insert off steps
 * and the row-by-row updates. A spreadsheet must be imported before any migration button does more
 * than report that there is no data. The MySQL client connection is only opened and reported, and
 * is never queried here.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Migracao
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// One Conexao for the form's lifetime, so every handler opens and closes the same
        /// SqlConnection instead of creating its own.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Reused command whose Connection is the same object that conn returns, so reopening conn
        /// after a close leaves it usable without rebinding.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        ConexaoCliente connCli = new ConexaoCliente();

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Opens the shared connection at startup and binds comando to it; handlers later close
            // and reopen it but never replace it.
            comando.Connection = conn.conectar();
        }

        #region Connect DB
        private void btnConectarBancoGerencial_Click(object sender, EventArgs e)
        {
            // conectar returns the shared connection and opens it only if it was closed, so a
            // second click just reports the state that is already open.
            if (conn.conectar().State == ConnectionState.Open)
            {
                MessageBox.Show("Conectado com sucesso!");
                btnConectarBancoGerencial.Text = "CONECTADO";
            }
            else
            {
                MessageBox.Show("Não foi possível conectar ao BancoGerencial!");
            }
        }

        private void btnConectarBancoCliente_Click(object sender, EventArgs e)
        {
            // ConexaoCliente.conectar turns any failure into false instead of throwing, so this
            // check is the whole error path.
            if (connCli.conectar())
            {
                MessageBox.Show("Conectado com sucesso!");
                btnConectarBancoCliente.Text = "CONECTADO";
            }
            else
            {
                MessageBox.Show("Não foi possível conectar ao banco do cliente!");
            }
        }
        #endregion

        #region Migrate
        #region ImportSheet
        private void btnImportarPlanilha_Click(object sender, EventArgs e)
        {
            string path = "";
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Excel|*.xlsx";
            ofd.Title = "Importar Planilha";
            // Cancelling the dialog leaves path empty, and the check below then ends the handler
            // without touching the grid.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                path = ofd.FileName;
            }

            if (path == "")
            {
                return;
            }

            // Reads every column of the sheet named Table1; the handlers below address those
            // columns by position, so the sheet's column order must match what each handler
            // expects.
            string query = "select * from [Table1$]";
            // HDR=Yes makes the first sheet row the column headers, so every grid row is data; the
            // ACE OLE DB provider must be installed for this to open .xlsx files.
            string strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source= "+path+"; Extended Properties=\"Excel 12.0;HDR=Yes;IMEX=0\"";
            DataTable dt = new DataTable();

            using (OleDbConnection conexao = new OleDbConnection(strConn))
            {
                using (OleDbDataAdapter adapter = new OleDbDataAdapter(query, conexao))
                {
                    // Fill opens the OleDb connection itself when it is closed and closes it again
                    // afterwards, so no explicit Open is needed here.
                    adapter.Fill(dt);
                    // Every migration handler reads from the grid rather than from this DataTable,
                    // so importing another sheet changes what the next click writes.
                    dgvDados.DataSource = dt;
                }
            }
        }
        #endregion

        #region Secao
        private void btnSecao_Click(object sender, EventArgs e)
        {
            // With AllowUserToAddRows off the grid has no blank new row, so Rows.Count is exactly
            // the number of imported data rows.
            if (dgvDados.Rows.Count > 0)
            {
                // Closing and then reopening makes conectar actually call Open, so the step below
                // starts from an open connection whatever earlier handlers left behind.
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "set identity_insert Secao on";
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.desconectar();
                // Turning identity_insert on in the same batch as the insert ties it to the
                // session that runs the insert, because SQL Server keeps that setting per session;
                // Codigo comes from column 0 and Descricao from column 2, and column 1 is not
                // read.
                string query = "set identity_insert Secao on insert into Secao (Codigo, Descricao, DataHoraUltimaGravacao, UsuarioUltimaGravacao) values (@Codigo, @Descricao, getdate(), 'MIGRAÇÃO')";
                try
                {
                    conn.conectar();
                    for (int i = 0; i < dgvDados.RowCount; i++)
                    {
                        // conn.conectar() returns the shared connection, which is already open, so
                        // every per-row command runs on the one session opened before the loop.
                        SqlCommand cmd = new SqlCommand(query, conn.conectar());

                        // A DBNull cell becomes an empty string through ToString, so blank
                        // spreadsheet cells are sent as empty text rather than NULL.
                        cmd.Parameters.AddWithValue("@Codigo", dgvDados.Rows[i].Cells[0].Value.ToString().Trim());
                        cmd.Parameters.AddWithValue("@Descricao", dgvDados.Rows[i].Cells[2].Value.ToString().Trim());

                        cmd.CommandText = query;
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    // The first failing row stops the loop; rows already inserted stay in the
                    // table because no transaction wraps them, and the identity_insert off step
                    // below does not run.
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                conn.desconectar();

                conn.conectar();
                comando.CommandText = "set identity_insert BancoGerencial..Secao off";
                comando.ExecuteNonQuery();
                conn.desconectar();

                MessageBox.Show("Migração finalizada");
            }
            else
            {
                MessageBox.Show("Não existem dados para migrar!");
            }
        }
        #endregion

        #region Produtos
        private void btnProdutos_Click(object sender, EventArgs e)
        {
            if (dgvDados.Rows.Count > 0)
            {
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "set identity_insert Produto on";
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.desconectar();
                // Uses the same pattern as Secao, with column 0 as Codigo, 2 as Descricao, 3 as
                // DescricaoResumida, 4 as Unidade, 5 as CodSecao and 6 as NCM; column 1 is not
                // read.
                string query = "set identity_insert Produto on insert into Produto (Codigo, Descricao, DescricaoResumida, CodSecao, Unidade, NCM, DataHoraUltimaGravacao, UsuarioUltimaGravacao) values (@Codigo, @Descricao, @DescricaoResumida, @CodSecao, @Unidade, @NCM, getdate(), 'MIGRAÇÃO')";
                try
                {
                    conn.conectar();
                    for (int i = 0; i < dgvDados.RowCount; i++)
                    {
                        SqlCommand cmd = new SqlCommand(query, conn.conectar());

                        cmd.Parameters.AddWithValue("@Codigo", dgvDados.Rows[i].Cells[0].Value.ToString().Trim());
                        cmd.Parameters.AddWithValue("@Descricao", dgvDados.Rows[i].Cells[2].Value.ToString().Trim());
                        cmd.Parameters.AddWithValue("@DescricaoResumida", dgvDados.Rows[i].Cells[3].Value.ToString().Trim());
                        cmd.Parameters.AddWithValue("@CodSecao", dgvDados.Rows[i].Cells[5].Value.ToString().Trim());
                        cmd.Parameters.AddWithValue("@Unidade", dgvDados.Rows[i].Cells[4].Value.ToString().Trim());
                        cmd.Parameters.AddWithValue("@NCM", dgvDados.Rows[i].Cells[6].Value.ToString().Trim());

                        cmd.CommandText = query;
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                conn.desconectar();

                conn.conectar();
                comando.CommandText = "set identity_insert Produto off";
                comando.ExecuteNonQuery();
                conn.desconectar();

                MessageBox.Show("Migração finalizada");
            }
            else
            {
                MessageBox.Show("Não existem dados para migrar!");
            }
        }
        #endregion

        #region Estoque
        private void btnEstoque_Click(object sender, EventArgs e)
        {
            if (dgvDados.Rows.Count > 0)
            {
                conn.desconectar();
                // Every product code from column 0 gets a stock row with CodEmp fixed at 1 and
                // EstoqueAtual fixed at 0; no other column is read.
                string query = "insert into ProdutoEstoque (CodProduto, CodEmp, EstoqueAtual) values (@CodProduto, '1', '0')";
                try
                {
                    conn.conectar();
                    for (int i = 0; i < dgvDados.RowCount; i++)
                    {
                        SqlCommand cmd = new SqlCommand(query, conn.conectar());

                        cmd.Parameters.AddWithValue("@CodProduto", dgvDados.Rows[i].Cells[0].Value.ToString().Trim());

                        cmd.CommandText = query;
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                MessageBox.Show("Migração finalizada");
            }
            else
            {
                MessageBox.Show("Não existem dados para migrar!");
            }
        }
        #endregion

        #region Preço
        private void btnPreco_Click(object sender, EventArgs e)
        {
            if (dgvDados.Rows.Count > 0)
            {
                conn.desconectar();
                // Column 0 is the product code, column 1 the cost and column 2 the sale price, and
                // the sale price is written to both PrecoVenda and PrecoVendaPrazo; CodEmp and
                // DiferencaGelado are fixed literals.
                string query = "insert into ProdutoPreco (CodProduto, CodEmp, PrecoCusto, PrecoVenda, PrecoVendaPrazo, DiferencaGelado) values (@CodProduto, '1', @PrecoCusto, @PrecoVenda, @PrecoVendaPrazo, '0')";
                try
                {
                    conn.conectar();
                    for (int i = 0; i < dgvDados.RowCount; i++)
                    {
                        SqlCommand cmd = new SqlCommand(query, conn.conectar());

                        string precoCompra = dgvDados.Rows[i].Cells[1].Value.ToString().Trim();
                        // Converts comma-decimal text to point-decimal text: "1.234,56" loses its
                        // thousands dot to become "1234,56", and the comma then becomes a point,
                        // giving "1234.56". A value already written as "12.50" would come out as
                        // "1250", so the sheet has to use comma decimals.
                        precoCompra = precoCompra.Replace(".", "");
                        precoCompra = precoCompra.Replace(',', '.');

                        string precoVenda = dgvDados.Rows[i].Cells[2].Value.ToString().Trim();
                        precoVenda = precoVenda.Replace(".", "");
                        precoVenda = precoVenda.Replace(',', '.');

                        cmd.Parameters.AddWithValue("@CodProduto", dgvDados.Rows[i].Cells[0].Value.ToString().Trim());
                        // The prices are sent as text, so the server converts them to the column's
                        // type, and a value that will not convert fails that row.
                        cmd.Parameters.AddWithValue("@PrecoCusto", precoCompra);
                        cmd.Parameters.AddWithValue("@PrecoVenda", precoVenda);
                        cmd.Parameters.AddWithValue("@PrecoVendaPrazo", precoVenda);

                        cmd.CommandText = query;
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                MessageBox.Show("Migração finalizada");
            }
            else
            {
                MessageBox.Show("Não existem dados para migrar!");
            }
        }
        #endregion

        #region Cliente
        private void btnCliente_Click(object sender, EventArgs e)
        {
            if (dgvDados.Rows.Count > 0)
            {
                conn.desconectar();
                // Client rows map column 0 to Codigo, 1 to Nome, 2 to Apelido, 3 to Telefone, 4 to
                // Celular, 5 to FisicaJuridica, 6 to Cpf and 7 to Rg; TipoCliente, Inativo and
                // BloqueiaVendaCrediario are the same fixed literals for every row.
                string query = "set identity_insert Cliente on insert into Cliente(Codigo, Nome, Apelido, TipoCliente, Inativo, FisicaJuridica, BloqueiaVendaCrediario, DataHoraUltimaGravacao, UsuarioUltimaGravacao, Telefone, Celular, Cpf, Rg) values (@Codigo, @Nome, @Apelido, 'NORMAL', 'N', @FisicaJuridica, 'N', getdate(), 'MIGRAÇÃO', @Telefone, @Celular, @Cpf, @Rg)";
                try
                {
                    conn.conectar();
                    for (int i = 0; i < dgvDados.RowCount; i++)
                    {
                        SqlCommand cmd = new SqlCommand(query, conn.conectar());

                        cmd.Parameters.AddWithValue("@Codigo", dgvDados.Rows[i].Cells[0].Value.ToString().Trim());
                        cmd.Parameters.AddWithValue("@Nome", dgvDados.Rows[i].Cells[1].Value.ToString().Trim());
                        cmd.Parameters.AddWithValue("@Apelido", dgvDados.Rows[i].Cells[2].Value.ToString().Trim());
                        cmd.Parameters.AddWithValue("@FisicaJuridica", dgvDados.Rows[i].Cells[5].Value.ToString().Trim());
                        cmd.Parameters.AddWithValue("@Telefone", dgvDados.Rows[i].Cells[3].Value.ToString().Trim());
                        cmd.Parameters.AddWithValue("@Celular", dgvDados.Rows[i].Cells[4].Value.ToString().Trim());
                        cmd.Parameters.AddWithValue("@Cpf", dgvDados.Rows[i].Cells[6].Value.ToString().Trim());
                        cmd.Parameters.AddWithValue("@Rg", dgvDados.Rows[i].Cells[7].Value.ToString().Trim());

                        cmd.CommandText = query;
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                conn.desconectar();

                conn.conectar();
                comando.CommandText = "set identity_insert Cliente off";
                comando.ExecuteNonQuery();
                conn.desconectar();

                MessageBox.Show("Migração finalizada");
            }
            else
            {
                MessageBox.Show("Não existem dados para migrar!");
            }
        }
        #endregion

        #region Endereço
        private void btnEndereco_Click(object sender, EventArgs e)
        {
            if (dgvDados.Rows.Count > 0)
            {
                try
                {
                    // Unlike the insert handlers, this loop closes and reopens the shared
                    // connection for every row and reuses comando instead of building a new
                    // command.
                    for (int i = 0; i < dgvDados.RowCount; i++)
                    {
                        conn.desconectar();

                        conn.conectar();
                        // comando is shared across rows and handlers, so its parameters are
                        // cleared before each row; otherwise the previous row's names would be
                        // added a second time.
                        comando.Parameters.Clear();
                        comando.CommandText = "update Cliente set Endereco = @Endereco, Bairro = @Bairro, Cidade = @Cidade, NumeroEndereco = @NumeroEndereco, ComplementoEndereco = @ComplementoEndereco, UF = @UF, CEP = @CEP where Codigo = @Codigo ";
                        // Address columns map 1 to Endereco, 2 to NumeroEndereco, 3 to
                        // ComplementoEndereco, 4 to Cidade, 5 to Bairro, 6 to UF and 8 to CEP,
                        // with 0 as the client Codigo; column 7 is not read.
                        comando.Parameters.AddWithValue("@Endereco", dgvDados.Rows[i].Cells[1].Value.ToString().Trim());
                        comando.Parameters.AddWithValue("@Bairro", dgvDados.Rows[i].Cells[5].Value.ToString().Trim());
                        comando.Parameters.AddWithValue("@Cidade", dgvDados.Rows[i].Cells[4].Value.ToString().Trim());
                        comando.Parameters.AddWithValue("@NumeroEndereco", dgvDados.Rows[i].Cells[2].Value.ToString().Trim());
                        comando.Parameters.AddWithValue("@ComplementoEndereco", dgvDados.Rows[i].Cells[3].Value.ToString().Trim());
                        comando.Parameters.AddWithValue("@UF", dgvDados.Rows[i].Cells[6].Value.ToString().Trim());
                        comando.Parameters.AddWithValue("@CEP", dgvDados.Rows[i].Cells[8].Value.ToString().Trim());
                        comando.Parameters.AddWithValue("@Codigo", dgvDados.Rows[i].Cells[0].Value.ToString().Trim());
                        // A Codigo that matches no Cliente row updates nothing and raises no
                        // error, so such rows pass without notice.
                        comando.ExecuteNonQuery();
                        comando.Parameters.Clear();

                        conn.desconectar();
                    }
                }
                catch (Exception ex)
                {
                    // Clears any parameters a failed row left on comando, so the next use of the
                    // shared command starts empty.
                    comando.Parameters.Clear();
                    MessageBox.Show(ex.Message);
                    return;
                }
                MessageBox.Show("Migração finalizada");
            }
            else
            {
                MessageBox.Show("Não existem dados para migrar!");
            }
        }
        #endregion

        #region Local Imp Prod
        private void btnLocalImpressaoProduto_Click(object sender, EventArgs e)
        {
            if (dgvDados.Rows.Count > 0)
            {
                try
                {
                    for (int i = 0; i < dgvDados.RowCount; i++)
                    {
                        conn.desconectar();

                        conn.conectar();
                        comando.Parameters.Clear();
                        // Sets each product's CodPontoImpressao from column 1, matching on the
                        // Codigo in column 0; codes that are not found update nothing.
                        comando.CommandText = "update Produto set CodPontoImpressao = @CodPontoImpressao where Codigo = @Codigo ";
                        comando.Parameters.AddWithValue("@CodPontoImpressao", dgvDados.Rows[i].Cells[1].Value.ToString().Trim());
                        comando.Parameters.AddWithValue("@Codigo", dgvDados.Rows[i].Cells[0].Value.ToString().Trim());
                        comando.ExecuteNonQuery();
                        comando.Parameters.Clear();

                        conn.desconectar();
                    }
                }
                catch (Exception ex)
                {
                    comando.Parameters.Clear();
                    MessageBox.Show(ex.Message);
                    return;
                }
                MessageBox.Show("Migração finalizada");
            }
            else
            {
                MessageBox.Show("Não existem dados para migrar!");
            }
        }
        #endregion
        #endregion
    }
}

using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Migracao.Tests
{
    /// <summary>
    /// Each job through the real Form1, its buttons pressed as a user presses them, with the
    /// services that run.sh starts.
    /// </summary>
    public class FormTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the five migrated tables are emptied before
        /// every test.
        /// </summary>
        public FormTests()
        {
            Banco.Clear();
        }

        [Fact]
        public void Start_opens_the_window()
        {
            Ui.Run(ui => Assert.Equal("Migração", ui.Form.Text));
        }

        [Fact]
        public void Conectar_BancoGerencial()
        {
            Ui.Run(ui =>
            {
                // Click returns the last message recorded so far. Connecting also relabels the
                // button as CONECTADO.
                Assert.Equal("Conectado com sucesso!", ui.Click("btnConectarBancoGerencial"));
                Assert.Equal("CONECTADO", ui.Control<Button>("btnConectarBancoGerencial").Text);
            });
        }

        [Fact]
        public void Conectar_Cliente_twice()
        {
            Ui.Run(ui =>
            {
                Assert.Equal("Conectado com sucesso!", ui.Click("btnConectarBancoCliente"));
                Assert.Equal("CONECTADO", ui.Control<Button>("btnConectarBancoCliente").Text);
                // A second press on a client that is already connected still reports success.
                Assert.Equal("Conectado com sucesso!", ui.Click("btnConectarBancoCliente"));
            });
        }

        [Fact]
        public void Importar_Planilha_loads_sheet_Table1_and_a_cancelled_dialog_nothing()
        {
            Ui.Run(ui =>
            {
                // FileName is still null here, so Ui cancels the open-file dialog and the grid
                // gets no data source.
                ui.Click("btnImportarPlanilha");
                Assert.Null(ui.Grid.DataSource);

                // The workbook is looked up relative to the test's working directory.
                ui.FileName = Path.GetFullPath("Table1.xlsx");
                ui.Click("btnImportarPlanilha");
                // The header row becomes the column names, so Rows[1] is the workbook's second
                // data row.
                Assert.Equal(new[] { "Codigo", "Ativo", "Descricao" }, new[] { ui.Grid.Columns[0].Name, ui.Grid.Columns[1].Name, ui.Grid.Columns[2].Name });
                Assert.Equal(2, ui.Grid.RowCount);
                Assert.Equal("20", ui.Grid.Rows[1].Cells[0].Value);
                Assert.Equal("Frios", ui.Grid.Rows[1].Cells[2].Value);
                // The empty Ativo cell comes back as DBNull, not as an empty string.
                Assert.Equal(System.DBNull.Value, ui.Grid.Rows[1].Cells[1].Value);
            });
        }

        [Fact]
        public void Secao()
        {
            Ui.Run(ui =>
            {
                // The blanks around " Bebidas " are trimmed before insertion, as the expected row
                // shows.
                ui.Sheet(new[] { "Codigo", "Ativo", "Descricao" }, new[] { "10", "S", " Bebidas " }, new[] { "20", "S", "Frios" });
                Assert.Equal("Migração finalizada", ui.Click("btnSecao"));
            });
            // The last column reads 1 only when the migration has set a timestamp on the row.
            Assert.Equal(new[] { "10|Bebidas|MIGRAÇÃO|1", "20|Frios|MIGRAÇÃO|1" }, Banco.Rows("select Codigo, Descricao, UsuarioUltimaGravacao, DataHoraUltimaGravacao is not null from Secao order by Codigo"));
        }

        [Fact]
        public void Produtos()
        {
            Ui.Run(ui =>
            {
                // The Barras value is not among the columns checked below.
                ui.Sheet(new[] { "Codigo", "Barras", "Descricao", "Resumida", "Unidade", "Secao", "NCM" }, new[] { "7", "789", "Cerveja lata", "Cerveja", "UN", "10", "22030000" });
                Assert.Equal("Migração finalizada", ui.Click("btnProdutos"));
            });
            Assert.Equal(new[] { "7|Cerveja lata|Cerveja|UN|10|22030000|MIGRAÇÃO" }, Banco.Rows("select Codigo, Descricao, DescricaoResumida, Unidade, CodSecao, NCM, UsuarioUltimaGravacao from Produto"));
        }

        [Fact]
        public void Estoque()
        {
            Ui.Run(ui =>
            {
                // Each code gets a stock row for company 1 with a stock of zero.
                ui.Sheet(new[] { "Codigo" }, new[] { "7" }, new[] { "8" });
                Assert.Equal("Migração finalizada", ui.Click("btnEstoque"));
            });
            Assert.Equal(new[] { "7|1|0", "8|1|0" }, Banco.Rows("select CodProduto, CodEmp, EstoqueAtual from ProdutoEstoque order by CodProduto"));
        }

        [Fact]
        public void Preco_takes_comma_decimals()
        {
            Ui.Run(ui =>
            {
                // A dot is read as a thousands separator and a comma as the decimal mark, so
                // "1.234,56" is stored as 1234.56; "2,5" is stored as both the cash and the credit
                // price.
                ui.Sheet(new[] { "Codigo", "Custo", "Venda" }, new[] { "7", "1.234,56", "2,5" });
                Assert.Equal("Migração finalizada", ui.Click("btnPreco"));
            });
            Assert.Equal(new[] { "7|1|1234.56|2.5|2.5|0" }, Banco.Rows("select CodProduto, CodEmp, PrecoCusto, PrecoVenda, PrecoVendaPrazo, DiferencaGelado from ProdutoPreco"));
        }

        [Fact]
        public void Cliente()
        {
            Ui.Run(ui =>
            {
                // TipoCliente NORMAL and the N flags are fixed by the migration, while
                // FisicaJuridica copies the Tipo column.
                ui.Sheet(new[] { "Codigo", "Nome", "Apelido", "Telefone", "Celular", "Tipo", "Cpf", "Rg" }, new[] { "3", "Ana Souza", "Ana", "3222-1000", "99999-1000", "F", "123.456.789-00", "MG-1" });
                Assert.Equal("Migração finalizada", ui.Click("btnCliente"));
            });
            Assert.Equal(new[] { "3|Ana Souza|Ana|NORMAL|N|F|N|3222-1000|99999-1000|123.456.789-00|MG-1|MIGRAÇÃO" }, Banco.Rows("select Codigo, Nome, Apelido, TipoCliente, Inativo, FisicaJuridica, BloqueiaVendaCrediario, Telefone, Celular, Cpf, Rg, UsuarioUltimaGravacao from Cliente"));
        }

        [Fact]
        public void Endereco_updates_a_migrated_customer()
        {
            Ui.Run(ui =>
            {
                // The customer is migrated first, so that Endereco fills in address columns on the
                // existing row with Codigo 3 and keeps its Nome.
                ui.Sheet(new[] { "Codigo", "Nome", "Apelido", "Telefone", "Celular", "Tipo", "Cpf", "Rg" }, new[] { "3", "Ana Souza", "Ana", "", "", "F", "", "" });
                ui.Click("btnCliente");
                ui.Sheet(new[] { "Codigo", "Rua", "Numero", "Complemento", "Cidade", "Bairro", "UF", "Pais", "CEP" }, new[] { "3", "Rua A", "12", "Casa", "Uberaba", "Centro", "MG", "Brasil", "38000-000" });
                Assert.Equal("Migração finalizada", ui.Click("btnEndereco"));
            });
            Assert.Equal(new[] { "3|Ana Souza|Rua A|12|Casa|Centro|Uberaba|MG|38000-000" }, Banco.Rows("select Codigo, Nome, Endereco, NumeroEndereco, ComplementoEndereco, Bairro, Cidade, UF, CEP from Cliente"));
        }

        [Fact]
        public void Local_Imp_Prod_updates_a_migrated_product()
        {
            Ui.Run(ui =>
            {
                // As with Endereco, the product must exist first; the Ponto column then sets
                // CodPontoImpressao on it.
                ui.Sheet(new[] { "Codigo", "Barras", "Descricao", "Resumida", "Unidade", "Secao", "NCM" }, new[] { "7", "", "Cerveja lata", "", "UN", "10", "" });
                ui.Click("btnProdutos");
                ui.Sheet(new[] { "Codigo", "Ponto" }, new[] { "7", "2" });
                Assert.Equal("Migração finalizada", ui.Click("btnLocalImpressaoProduto"));
            });
            Assert.Equal(new[] { "7|Cerveja lata|2" }, Banco.Rows("select Codigo, Descricao, CodPontoImpressao from Produto"));
        }

        [Fact]
        public void An_empty_grid_migrates_nothing()
        {
            Ui.Run(ui =>
            {
                // No sheet is loaded, so each of the seven jobs stops at its empty-grid message.
                foreach (string button in new[] { "btnSecao", "btnProdutos", "btnEstoque", "btnPreco", "btnCliente", "btnEndereco", "btnLocalImpressaoProduto" })
                {
                    Assert.Equal("Não existem dados para migrar!", ui.Click(button));
                }
            });
            Assert.Empty(Banco.Rows("select 1 from Secao union all select 1 from Produto union all select 1 from ProdutoEstoque union all select 1 from ProdutoPreco union all select 1 from Cliente"));
        }

        [Fact]
        public void A_failing_row_shows_the_server_message_and_keeps_the_rows_before_it()
        {
            Ui.Run(ui =>
            {
                ui.Sheet(new[] { "Codigo", "Ativo", "Descricao" }, new[] { "10", "S", "Bebidas" }, new[] { "10", "S", "Frios" }, new[] { "30", "S", "Limpeza" });
                Assert.Contains("Secao.Codigo", ui.Click("btnSecao"));
            });
            // The first row stays in the table, and the third, which comes after the failure, is
            // never written.
            Assert.Equal(new[] { "10|Bebidas" }, Banco.Rows("select Codigo, Descricao from Secao"));
        }
    }
}

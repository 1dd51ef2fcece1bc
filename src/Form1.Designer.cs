namespace Migracao
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.btnConectarBancoGerencial = new System.Windows.Forms.Button();
            this.btnConectarBancoCliente = new System.Windows.Forms.Button();
            this.btnMigrar = new System.Windows.Forms.Button();
            this.chkProdutos = new System.Windows.Forms.CheckBox();
            this.chkClientes = new System.Windows.Forms.CheckBox();
            this.progressMigrando = new System.Windows.Forms.ProgressBar();
            this.dgvDados = new System.Windows.Forms.DataGridView();
            this.btnImportarPlanilha = new System.Windows.Forms.Button();
            this.btnSecao = new System.Windows.Forms.Button();
            this.btnProdutos = new System.Windows.Forms.Button();
            this.btnEstoque = new System.Windows.Forms.Button();
            this.btnPreco = new System.Windows.Forms.Button();
            this.btnCliente = new System.Windows.Forms.Button();
            this.btnEndereco = new System.Windows.Forms.Button();
            this.btnLocalImpressaoProduto = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDados)).BeginInit();
            this.SuspendLayout();
            // 
            // btnConectarBancoGerencial
            // 
            this.btnConectarBancoGerencial.Location = new System.Drawing.Point(444, 12);
            this.btnConectarBancoGerencial.Name = "btnConectarBancoGerencial";
            this.btnConectarBancoGerencial.Size = new System.Drawing.Size(155, 23);
            this.btnConectarBancoGerencial.TabIndex = 0;
            this.btnConectarBancoGerencial.Text = "Conectar (Banco Gerencial)";
            this.btnConectarBancoGerencial.UseVisualStyleBackColor = true;
            this.btnConectarBancoGerencial.Click += new System.EventHandler(this.btnConectarBancoGerencial_Click);
            // 
            // btnConectarBancoCliente
            // 
            this.btnConectarBancoCliente.Location = new System.Drawing.Point(595, 12);
            this.btnConectarBancoCliente.Name = "btnConectarBancoCliente";
            this.btnConectarBancoCliente.Size = new System.Drawing.Size(155, 23);
            this.btnConectarBancoCliente.TabIndex = 1;
            this.btnConectarBancoCliente.Text = "Conectar (Cliente)";
            this.btnConectarBancoCliente.UseVisualStyleBackColor = true;
            this.btnConectarBancoCliente.Click += new System.EventHandler(this.btnConectarBancoCliente_Click);
            // 
            // btnMigrar
            // 
            this.btnMigrar.Location = new System.Drawing.Point(705, 490);
            this.btnMigrar.Name = "btnMigrar";
            this.btnMigrar.Size = new System.Drawing.Size(155, 23);
            this.btnMigrar.TabIndex = 2;
            this.btnMigrar.Text = "Migrar";
            this.btnMigrar.UseVisualStyleBackColor = true;
            // 
            // chkProdutos
            // 
            this.chkProdutos.AutoSize = true;
            this.chkProdutos.Location = new System.Drawing.Point(28, 16);
            this.chkProdutos.Name = "chkProdutos";
            this.chkProdutos.Size = new System.Drawing.Size(68, 17);
            this.chkProdutos.TabIndex = 3;
            this.chkProdutos.Text = "Produtos";
            this.chkProdutos.UseVisualStyleBackColor = true;
            // 
            // chkClientes
            // 
            this.chkClientes.AutoSize = true;
            this.chkClientes.Location = new System.Drawing.Point(120, 12);
            this.chkClientes.Name = "chkClientes";
            this.chkClientes.Size = new System.Drawing.Size(63, 17);
            this.chkClientes.TabIndex = 4;
            this.chkClientes.Text = "Clientes";
            this.chkClientes.UseVisualStyleBackColor = true;
            // 
            // progressMigrando
            // 
            this.progressMigrando.Location = new System.Drawing.Point(12, 490);
            this.progressMigrando.Name = "progressMigrando";
            this.progressMigrando.Size = new System.Drawing.Size(653, 23);
            this.progressMigrando.TabIndex = 5;
            // 
            // dgvDados
            // 
            this.dgvDados.AllowUserToAddRows = false;
            this.dgvDados.AllowUserToDeleteRows = false;
            this.dgvDados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDados.Location = new System.Drawing.Point(12, 75);
            this.dgvDados.Name = "dgvDados";
            this.dgvDados.ReadOnly = true;
            this.dgvDados.Size = new System.Drawing.Size(1099, 363);
            this.dgvDados.TabIndex = 6;
            // 
            // btnImportarPlanilha
            // 
            this.btnImportarPlanilha.Location = new System.Drawing.Point(956, 444);
            this.btnImportarPlanilha.Name = "btnImportarPlanilha";
            this.btnImportarPlanilha.Size = new System.Drawing.Size(155, 23);
            this.btnImportarPlanilha.TabIndex = 7;
            this.btnImportarPlanilha.Text = "Importar Planilha";
            this.btnImportarPlanilha.UseVisualStyleBackColor = true;
            this.btnImportarPlanilha.Click += new System.EventHandler(this.btnImportarPlanilha_Click);
            // 
            // btnSecao
            // 
            this.btnSecao.Location = new System.Drawing.Point(12, 444);
            this.btnSecao.Name = "btnSecao";
            this.btnSecao.Size = new System.Drawing.Size(84, 23);
            this.btnSecao.TabIndex = 8;
            this.btnSecao.Text = "Seção";
            this.btnSecao.UseVisualStyleBackColor = true;
            this.btnSecao.Click += new System.EventHandler(this.btnSecao_Click);
            // 
            // btnProdutos
            // 
            this.btnProdutos.Location = new System.Drawing.Point(102, 444);
            this.btnProdutos.Name = "btnProdutos";
            this.btnProdutos.Size = new System.Drawing.Size(92, 23);
            this.btnProdutos.TabIndex = 9;
            this.btnProdutos.Text = "Produtos";
            this.btnProdutos.UseVisualStyleBackColor = true;
            this.btnProdutos.Click += new System.EventHandler(this.btnProdutos_Click);
            // 
            // btnEstoque
            // 
            this.btnEstoque.Location = new System.Drawing.Point(200, 444);
            this.btnEstoque.Name = "btnEstoque";
            this.btnEstoque.Size = new System.Drawing.Size(92, 23);
            this.btnEstoque.TabIndex = 10;
            this.btnEstoque.Text = "Estoque";
            this.btnEstoque.UseVisualStyleBackColor = true;
            this.btnEstoque.Click += new System.EventHandler(this.btnEstoque_Click);
            // 
            // btnPreco
            // 
            this.btnPreco.Location = new System.Drawing.Point(298, 444);
            this.btnPreco.Name = "btnPreco";
            this.btnPreco.Size = new System.Drawing.Size(92, 23);
            this.btnPreco.TabIndex = 11;
            this.btnPreco.Text = "Preço";
            this.btnPreco.UseVisualStyleBackColor = true;
            this.btnPreco.Click += new System.EventHandler(this.btnPreco_Click);
            // 
            // btnCliente
            // 
            this.btnCliente.Location = new System.Drawing.Point(396, 444);
            this.btnCliente.Name = "btnCliente";
            this.btnCliente.Size = new System.Drawing.Size(92, 23);
            this.btnCliente.TabIndex = 12;
            this.btnCliente.Text = "Cliente";
            this.btnCliente.UseVisualStyleBackColor = true;
            this.btnCliente.Click += new System.EventHandler(this.btnCliente_Click);
            // 
            // btnEndereco
            // 
            this.btnEndereco.Location = new System.Drawing.Point(494, 444);
            this.btnEndereco.Name = "btnEndereco";
            this.btnEndereco.Size = new System.Drawing.Size(92, 23);
            this.btnEndereco.TabIndex = 13;
            this.btnEndereco.Text = "Endereço";
            this.btnEndereco.UseVisualStyleBackColor = true;
            this.btnEndereco.Click += new System.EventHandler(this.btnEndereco_Click);
            // 
            // btnLocalImpressaoProduto
            // 
            this.btnLocalImpressaoProduto.Location = new System.Drawing.Point(595, 444);
            this.btnLocalImpressaoProduto.Name = "btnLocalImpressaoProduto";
            this.btnLocalImpressaoProduto.Size = new System.Drawing.Size(92, 23);
            this.btnLocalImpressaoProduto.TabIndex = 14;
            this.btnLocalImpressaoProduto.Text = "Local Imp Prod";
            this.btnLocalImpressaoProduto.UseVisualStyleBackColor = true;
            this.btnLocalImpressaoProduto.Click += new System.EventHandler(this.btnLocalImpressaoProduto_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1157, 528);
            this.Controls.Add(this.btnLocalImpressaoProduto);
            this.Controls.Add(this.btnEndereco);
            this.Controls.Add(this.btnCliente);
            this.Controls.Add(this.btnPreco);
            this.Controls.Add(this.btnEstoque);
            this.Controls.Add(this.btnProdutos);
            this.Controls.Add(this.btnSecao);
            this.Controls.Add(this.btnImportarPlanilha);
            this.Controls.Add(this.dgvDados);
            this.Controls.Add(this.progressMigrando);
            this.Controls.Add(this.chkClientes);
            this.Controls.Add(this.chkProdutos);
            this.Controls.Add(this.btnMigrar);
            this.Controls.Add(this.btnConectarBancoCliente);
            this.Controls.Add(this.btnConectarBancoGerencial);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Migração";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDados)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnConectarBancoGerencial;
        private System.Windows.Forms.Button btnConectarBancoCliente;
        private System.Windows.Forms.Button btnMigrar;
        private System.Windows.Forms.CheckBox chkProdutos;
        private System.Windows.Forms.CheckBox chkClientes;
        private System.Windows.Forms.ProgressBar progressMigrando;
        private System.Windows.Forms.DataGridView dgvDados;
        private System.Windows.Forms.Button btnImportarPlanilha;
        private System.Windows.Forms.Button btnSecao;
        private System.Windows.Forms.Button btnProdutos;
        private System.Windows.Forms.Button btnEstoque;
        private System.Windows.Forms.Button btnPreco;
        private System.Windows.Forms.Button btnCliente;
        private System.Windows.Forms.Button btnEndereco;
        private System.Windows.Forms.Button btnLocalImpressaoProduto;
    }
}

-- The BancoGerencial tables that Form1 writes, with the columns it names.
create table Secao (
    Codigo int identity(1,1) primary key,
    Descricao varchar(100),
    DataHoraUltimaGravacao datetime,
    UsuarioUltimaGravacao varchar(50)
);

create table Produto (
    Codigo int identity(1,1) primary key,
    Descricao varchar(100),
    DescricaoResumida varchar(50),
    CodSecao int,
    Unidade varchar(10),
    NCM varchar(10),
    CodPontoImpressao int,
    DataHoraUltimaGravacao datetime,
    UsuarioUltimaGravacao varchar(50)
);

create table ProdutoEstoque (
    CodProduto int,
    CodEmp int,
    EstoqueAtual decimal(18, 4)
);

create table ProdutoPreco (
    CodProduto int,
    CodEmp int,
    PrecoCusto decimal(18, 4),
    PrecoVenda decimal(18, 4),
    PrecoVendaPrazo decimal(18, 4),
    DiferencaGelado decimal(18, 4)
);

create table Cliente (
    Codigo int identity(1,1) primary key,
    Nome varchar(100),
    Apelido varchar(100),
    TipoCliente varchar(20),
    Inativo char(1),
    FisicaJuridica char(1),
    BloqueiaVendaCrediario char(1),
    Telefone varchar(20),
    Celular varchar(20),
    Cpf varchar(20),
    Rg varchar(20),
    Endereco varchar(100),
    NumeroEndereco varchar(10),
    ComplementoEndereco varchar(50),
    Bairro varchar(50),
    Cidade varchar(50),
    UF char(2),
    CEP varchar(10),
    DataHoraUltimaGravacao datetime,
    UsuarioUltimaGravacao varchar(50)
);

// Stand-in of the host's ABRASF 2.0 types (namespace nfsetipos of the NFS-e issuing system, which can't be had
// here): the types and members that plugin_curitiba reads and writes, read and written by XmlSerializer as
// ABRASF 2.0 XML in the namespace http://www.abrasf.org.br/nfse.xsd.
namespace nfsetipos {
    using System;
    using System.Xml.Serialization;

    public static class Abrasf {
        public const string Ns = "http://www.abrasf.org.br/nfse.xsd";
    }

    [XmlType(Namespace = Abrasf.Ns)]
    [XmlRoot(Namespace = Abrasf.Ns, IsNullable = false)]
    public class EnviarLoteRpsEnvio {
        public tcLoteRps LoteRps;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    [XmlRoot(Namespace = Abrasf.Ns, IsNullable = false)]
    public class EnviarLoteRpsResposta {
        [XmlElement("DataRecebimento", typeof(DateTime))]
        [XmlElement("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        [XmlElement("NumeroLote", typeof(string), DataType = "nonNegativeInteger")]
        [XmlElement("Protocolo", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;

        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType3[] ItemsElementName;
    }

    [XmlType(Namespace = Abrasf.Ns, IncludeInSchema = false)]
    public enum ItemsChoiceType3 { DataRecebimento, ListaMensagemRetorno, NumeroLote, Protocolo }

    [XmlType(Namespace = Abrasf.Ns)]
    [XmlRoot(Namespace = Abrasf.Ns, IsNullable = false)]
    public class ConsultarLoteRpsEnvio {
        public tcIdentificacaoPrestador Prestador;
        public string Protocolo;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    [XmlRoot(Namespace = Abrasf.Ns, IsNullable = false)]
    public class ConsultarLoteRpsResposta {
        public sbyte Situacao;

        [XmlElement("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        [XmlElement("ListaNfse", typeof(ConsultarLoteRpsRespostaListaNfse))]
        public object Item;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class ConsultarLoteRpsRespostaListaNfse {
        [XmlElement("CompNfse")]
        public tcCompNfse[] CompNfse;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    [XmlRoot(Namespace = Abrasf.Ns, IsNullable = false)]
    public class ConsultarNfseRpsEnvio {
        public tcIdentificacaoRps IdentificacaoRps;
        public tcIdentificacaoPrestador Prestador;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    [XmlRoot(Namespace = Abrasf.Ns, IsNullable = false)]
    public class ConsultarNfseRpsResposta {
        [XmlElement("CompNfse", typeof(tcCompNfse))]
        [XmlElement("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        public object Item;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    [XmlRoot(Namespace = Abrasf.Ns, IsNullable = false)]
    public class ConsultarNfseFaixaEnvio {
        public tcIdentificacaoPrestador Prestador;
        public ConsultarNfseFaixaEnvioFaixa Faixa;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class ConsultarNfseFaixaEnvioFaixa {
        [XmlElement(DataType = "nonNegativeInteger")]
        public string NumeroNfseInicial;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    [XmlRoot(Namespace = Abrasf.Ns, IsNullable = false)]
    public class ConsultarNfseFaixaResposta {
        [XmlElement("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        [XmlElement("ListaNfse", typeof(ConsultarNfseFaixaRespostaListaNfse))]
        public object Item;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class ConsultarNfseFaixaRespostaListaNfse {
        [XmlElement("CompNfse")]
        public tcCompNfse[] CompNfse;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    [XmlRoot(Namespace = Abrasf.Ns, IsNullable = false)]
    public class CancelarNfseEnvio {
        public tcPedidoCancelamento Pedido;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    [XmlRoot(Namespace = Abrasf.Ns, IsNullable = false)]
    public class CancelarNfseResposta {
        [XmlElement("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        [XmlElement("RetCancelamento", typeof(RetCancelamento))]
        public object Item;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class RetCancelamento {
        [XmlElement("NfseCancelamento")]
        public tcCancelamentoNfse[] NfseCancelamento;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class ListaMensagemRetorno {
        [XmlElement("MensagemRetorno")]
        public tcMensagemRetorno[] MensagemRetorno;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcMensagemRetorno {
        public string Codigo;
        public string Mensagem;
        public string Correcao;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcLoteRps {
        [XmlElement(DataType = "nonNegativeInteger")]
        public string NumeroLote;
        public tcCpfCnpj CpfCnpj;
        public string InscricaoMunicipal;
        public int QuantidadeRps;

        [XmlArrayItem("Rps", IsNullable = false)]
        public tcDeclaracaoPrestacaoServico[] ListaRps;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcDeclaracaoPrestacaoServico {
        public tcInfDeclaracaoPrestacaoServico InfDeclaracaoPrestacaoServico;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcInfDeclaracaoPrestacaoServico {
        public tcInfRps Rps;

        [XmlElement(DataType = "date")]
        public DateTime Competencia;
        public tcDadosServico Servico;
        public tcIdentificacaoPrestador Prestador;
        public tcDadosTomador Tomador;
        public tcDadosIntermediario Intermediario;
        public tcDadosConstrucaoCivil ConstrucaoCivil;
        public sbyte RegimeEspecialTributacao;

        [XmlIgnore]
        public bool RegimeEspecialTributacaoSpecified;
        public sbyte OptanteSimplesNacional;
        public sbyte IncentivoFiscal;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcInfRps {
        public tcIdentificacaoRps IdentificacaoRps;

        [XmlElement(DataType = "date")]
        public DateTime DataEmissao;
        public sbyte Status;
        public tcIdentificacaoRps RpsSubstituido;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcIdentificacaoRps {
        [XmlElement(DataType = "nonNegativeInteger")]
        public string Numero;
        public string Serie;
        public sbyte Tipo;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcDadosServico {
        public tcValoresDeclaracaoServico Valores;
        public sbyte IssRetido;
        public sbyte ResponsavelRetencao;

        [XmlIgnore]
        public bool ResponsavelRetencaoSpecified;
        public string ItemListaServico;
        public int CodigoCnae;
        public string CodigoTributacaoMunicipio;
        public string Discriminacao;
        public int CodigoMunicipio;
        public string CodigoPais;
        public sbyte ExigibilidadeISS;
        public int MunicipioIncidencia;

        [XmlIgnore]
        public bool MunicipioIncidenciaSpecified;
        public string NumeroProcesso;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcValoresDeclaracaoServico {
        public decimal ValorServicos;
        public decimal ValorDeducoes;
        [XmlIgnore] public bool ValorDeducoesSpecified;
        public decimal ValorPis;
        [XmlIgnore] public bool ValorPisSpecified;
        public decimal ValorCofins;
        [XmlIgnore] public bool ValorCofinsSpecified;
        public decimal ValorInss;
        [XmlIgnore] public bool ValorInssSpecified;
        public decimal ValorIr;
        [XmlIgnore] public bool ValorIrSpecified;
        public decimal ValorCsll;
        [XmlIgnore] public bool ValorCsllSpecified;
        public decimal OutrasRetencoes;
        [XmlIgnore] public bool OutrasRetencoesSpecified;
        public decimal ValorIss;
        [XmlIgnore] public bool ValorIssSpecified;
        public decimal Aliquota;
        [XmlIgnore] public bool AliquotaSpecified;
        public decimal DescontoIncondicionado;
        [XmlIgnore] public bool DescontoIncondicionadoSpecified;
        public decimal DescontoCondicionado;
        [XmlIgnore] public bool DescontoCondicionadoSpecified;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcIdentificacaoPrestador {
        public tcCpfCnpj CpfCnpj;
        public string InscricaoMunicipal;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcCpfCnpj {
        [XmlElement("Cnpj", typeof(string))]
        [XmlElement("Cpf", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item;

        [XmlIgnore]
        public ItemChoiceType ItemElementName;
    }

    [XmlType(Namespace = Abrasf.Ns, IncludeInSchema = false)]
    public enum ItemChoiceType { Cpf, Cnpj }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcDadosTomador {
        public tcIdentificacaoTomador IdentificacaoTomador;
        public string RazaoSocial;
        public tcEndereco Endereco;
        public tcContato Contato;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcIdentificacaoTomador {
        public tcCpfCnpj CpfCnpj;
        public string InscricaoMunicipal;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcEndereco {
        public string Endereco;
        public string Numero;
        public string Complemento;
        public string Bairro;
        public int CodigoMunicipio;
        public string Uf;
        public int CodigoPais;

        [XmlIgnore]
        public bool CodigoPaisSpecified;
        public string Cep;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcContato {
        public string Telefone;
        public string Email;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcDadosIntermediario {
        public tcIdentificacaoIntermediario IdentificacaoIntermediario;
        public string RazaoSocial;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcIdentificacaoIntermediario {
        public tcCpfCnpj CpfCnpj;
        public string InscricaoMunicipal;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcDadosConstrucaoCivil {
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcCompNfse {
        public tcNfse Nfse;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcNfse {
        public tcInfNfse InfNfse;

        [XmlAttribute(DataType = "token")]
        public string versao;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcInfNfse {
        [XmlElement(DataType = "nonNegativeInteger")]
        public string Numero;
        public string CodigoVerificacao;
        public DateTime DataEmissao;

        [XmlElement(DataType = "nonNegativeInteger")]
        public string NfseSubstituida;
        public string OutrasInformacoes;
        public tcValoresNfse ValoresNfse;
        public decimal ValorCredito;

        [XmlIgnore]
        public bool ValorCreditoSpecified;
        public tcEndereco EnderecoPrestadorServico;
        public tcIdentificacaoOrgaoGerador OrgaoGerador;
        public tcDeclaracaoPrestacaoServico DeclaracaoPrestacaoServico;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcValoresNfse {
        public decimal BaseCalculo;
        [XmlIgnore] public bool BaseCalculoSpecified;
        public decimal Aliquota;
        [XmlIgnore] public bool AliquotaSpecified;
        public decimal ValorIss;
        [XmlIgnore] public bool ValorIssSpecified;
        public decimal ValorLiquidoNfse;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcIdentificacaoOrgaoGerador {
        public int CodigoMunicipio;
        public string Uf;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcPedidoCancelamento {
        public tcInfPedidoCancelamento InfPedidoCancelamento;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcInfPedidoCancelamento {
        public tcIdentificacaoNfse IdentificacaoNfse;
        public sbyte CodigoCancelamento;

        [XmlIgnore]
        public bool CodigoCancelamentoSpecified;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcIdentificacaoNfse {
        [XmlElement(DataType = "nonNegativeInteger")]
        public string Numero;
        public tcCpfCnpj CpfCnpj;
        public string InscricaoMunicipal;
        public int CodigoMunicipio;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcCancelamentoNfse {
        public tcConfirmacaoCancelamento Confirmacao;

        [XmlAttribute(DataType = "token")]
        public string versao;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcConfirmacaoCancelamento {
        public tcPedidoCancelamento Pedido;
        public DateTime DataHora;
    }
}

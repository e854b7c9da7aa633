namespace tests {
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Security.Cryptography.X509Certificates;
    using System.Text.RegularExpressions;
    using System.Xml.Serialization;
    using nfsecomum;
    using nfsetipos;
    using plugins;
    using Xunit;

    // The plug-in called as the host calls it, each test against its own stand-in of Curitiba's service;
    // the answers are read with the host's types, and the service's XML from where the host saves it.
    public class PluginCuritibaTests {
        /// <summary>
        /// Prefix of the saved consultation files. The host stub names them by CNPJ and number
        /// under a path relative to the current directory, while fixtures are read from the
        /// binary's directory. Tests append the NFS-e number and ".xml".
        /// </summary>
        private const string CONSULTAS = "XmlPrefeitura/consulta/11222333000181_";
        private readonly IPluginSolucao plugin = new plugin_curitiba();
        private readonly string url;

        public PluginCuritibaTests() {
            int porta = PortaLivre();
            new curitiba.ServicoCuritiba().Inicia(porta);
            url = "http://127.0.0.1:" + porta + "/nfsews.asmx";
        }

        private static int PortaLivre() {
            TcpListener livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            return porta;
        }

        /// <summary>
        /// Deserializes a fixture from the test binary's directory. Its root must be the type's
        /// name in the ABRASF namespace, or XmlSerializer throws and the test fails.
        /// </summary>
        private static T Le<T>(string arquivo) {
            using (Stream stream = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, arquivo))) {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        /// <summary>
        /// Parses the plug-in's ref-string answer in the same way. An answer that is not
        /// well-formed XML with the expected ABRASF root fails the test here.
        /// </summary>
        private static T Resposta<T>(string xml) {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }

        /// <summary>
        /// Loads teste.pfx together with its private key, which the host stub's AssinaXML needs to
        /// compute signatures.
        /// </summary>
        private static X509Certificate2 Certificado() {
            return new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "teste.pfx"), "1234");
        }

        /// <summary>
        /// Unwraps an answer item down to the ABRASF 2.0 declaration that the plug-in rebuilds from
        /// Curitiba's NFS-e. An item that is a ListaMensagemRetorno makes the cast throw.
        /// </summary>
        private static tcInfDeclaracaoPrestacaoServico Declaracao(object item) {
            return ((tcCompNfse)item).Nfse.InfNfse.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico;
        }

        private string Envia(EnviarLoteRpsEnvio lote, X509Certificate2 certificado = null) {
            string resposta = "";
            plugin.BeltaroEnviarLoteRps(new BeltaroEnviarLoteRpsEnvio { EnviarLoteRpsEnvio = lote }, url, certificado, ref resposta);
            return resposta;
        }

        /// <summary>
        /// Only the fixture's Protocolo is replaced, so the prestador stays the fixture's.
        /// </summary>
        private ConsultarLoteRpsResposta ConsultaLote(string protocolo) {
            ConsultarLoteRpsEnvio envio = Le<ConsultarLoteRpsEnvio>("consultar_lote.xml");
            envio.Protocolo = protocolo;
            string resposta = "";
            plugin.BeltaroConsultarLoteRps(new BeltaroConsultarLoteRpsEnvio { ConsultarLoteRpsEnvio = envio }, url, null, ref resposta);
            return Resposta<ConsultarLoteRpsResposta>(resposta);
        }

        /// <summary>
        /// Item is either a tcCompNfse or a ListaMensagemRetorno, depending on which element the
        /// answer holds.
        /// </summary>
        private object ConsultaRps(string numero) {
            ConsultarNfseRpsEnvio envio = Le<ConsultarNfseRpsEnvio>("consultar_nfse_rps.xml");
            envio.IdentificacaoRps.Numero = numero;
            string resposta = "";
            plugin.BeltaroConsultarNfseRps(new BeltaroConsultarNfseRpsEnvio { ConsultarNfseRpsEnvio = envio }, url, null, ref resposta);
            return Resposta<ConsultarNfseRpsResposta>(resposta).Item;
        }

        /// <summary>
        /// Only the range's first number is set, and the assertions treat the call as a query for
        /// that one NFS-e.
        /// </summary>
        private object ConsultaNumero(string numero) {
            ConsultarNfseFaixaEnvio envio = Le<ConsultarNfseFaixaEnvio>("consultar_nfse.xml");
            envio.Faixa.NumeroNfseInicial = numero;
            string resposta = "";
            plugin.BeltaroConsultarNfse(new BeltaroConsultarNfseEnvio { ConsultarNfseFaixaEnvio = envio }, url, null, ref resposta);
            return Resposta<ConsultarNfseFaixaResposta>(resposta).Item;
        }

        /// <summary>
        /// Always cancels what cancelar_nfse.xml names, which CancelarNfseUmaVezSo shows is NFS-e
        /// 1, and signs the request with the test certificate.
        /// </summary>
        private object Cancela() {
            string resposta = "";
            plugin.BeltaroCancelarNfse(new BeltaroCancelarNfseEnvio { CancelarNfseEnvio = Le<CancelarNfseEnvio>("cancelar_nfse.xml") }, url, Certificado(), ref resposta);
            return Resposta<CancelarNfseResposta>(resposta).Item;
        }

        /// <summary>
        /// The plug-in's version string is pinned exactly.
        /// </summary>
        [Fact]
        public void Versao() {
            string versao = "";
            plugin.Versao(ref versao);
            Assert.Equal("6", versao);
        }

        /// <summary>
        /// Both endpoints are compared as whole strings, so a change to either URL fails here.
        /// </summary>
        [Fact]
        public void RetornaURLs() {
            string producao = "", homologacao = "";
            plugin.RetornaURLs(ref producao, ref homologacao);
            Assert.Equal("https://isscuritiba.curitiba.pr.gov.br/Iss.NfseWebService/nfsews.asmx", producao);
            Assert.Equal("https://pilotoisscuritiba.curitiba.pr.gov.br/nfse_ws/nfsews.asmx", homologacao);
        }

        /// <summary>
        /// The first call goes to a freed port. The connection failure must come back as an E99
        /// message inside an EnviarLoteRpsResposta, not as an exception.
        /// </summary>
        [Fact]
        public void EnviarLoteRpsSemServicoRespondeE99() {
            string resposta = "";
            plugin.BeltaroEnviarLoteRps(new BeltaroEnviarLoteRpsEnvio { EnviarLoteRpsEnvio = Le<EnviarLoteRpsEnvio>("enviar_lote.xml") }, "http://127.0.0.1:" + PortaLivre() + "/nfsews.asmx", null, ref resposta);
            EnviarLoteRpsResposta lida = Resposta<EnviarLoteRpsResposta>(resposta);
            Assert.Equal("E99", ((ListaMensagemRetorno)lida.Items[0]).MensagemRetorno[0].Codigo);
            // a web page where the service should be: its markup goes in Correcao as text
            HttpListener pagina = new HttpListener();
            string endereco = "http://127.0.0.1:" + PortaLivre() + "/";
            pagina.Prefixes.Add(endereco);
            pagina.Start();
            // Answers one request only, with an HTML page. The & in it is not escaped, so the
            // answer can parse only if the plug-in escaped the page when it put it in Correcao.
            pagina.BeginGetContext(pedido => {
                HttpListenerResponse html = pagina.EndGetContext(pedido).Response;
                html.ContentType = "text/html";
                html.Close(Encoding.UTF8.GetBytes("<html><body>Em manutencao & volta logo</body></html>"), false);
            }, null);
            plugin.BeltaroEnviarLoteRps(new BeltaroEnviarLoteRpsEnvio { EnviarLoteRpsEnvio = Le<EnviarLoteRpsEnvio>("enviar_lote.xml") }, endereco + "nfsews.asmx", null, ref resposta);
            pagina.Close();
            Assert.Contains("<html><body>Em manutencao & volta logo</body></html>", ((ListaMensagemRetorno)Resposta<EnviarLoteRpsResposta>(resposta).Items[0]).MensagemRetorno[0].Correcao);
        }

        /// <summary>
        /// Console.Error is swapped because the host stub's Log writes there. The finally block
        /// puts it back even when sending throws.
        /// </summary>
        [Fact]
        public void EnviarLoteRpsAssinadoRecebeProtocolo() {
            StringWriter log = new StringWriter();
            TextWriter erro = Console.Error;
            Console.SetError(log);
            string resposta;
            try {
                resposta = Envia(Le<EnviarLoteRpsEnvio>("enviar_lote.xml"), Certificado());
            } finally {
                Console.SetError(erro);
            }
            EnviarLoteRpsResposta lida = Resposta<EnviarLoteRpsResposta>(resposta);
            Assert.Equal(new[] { ItemsChoiceType3.NumeroLote, ItemsChoiceType3.DataRecebimento, ItemsChoiceType3.Protocolo }, lida.ItemsElementName);
            Assert.Equal("1", lida.Items[0]);
            Assert.Equal("1", lida.Items[2]);
            Assert.Equal("1", ((plugin_curitiba)plugin).protocolo);
            // Takes the log text after the first "ENVIO assinado" marker and up to "RESPOSTA". The
            // fixture's lote holds two RPS, and exactly three SignatureValue elements must appear
            // in that span. A log without the marker makes the index throw.
            string assinado = log.ToString().Split(new[] { "ENVIO assinado" }, StringSplitOptions.None)[1];
            Assert.Equal(3, Regex.Matches(assinado.Substring(0, assinado.IndexOf("RESPOSTA")), "<SignatureValue>").Count);
        }

        [Fact]
        public void ConsultarLoteRpsDevolveNfseDoLote() {
            Envia(Le<EnviarLoteRpsEnvio>("enviar_lote.xml"));
            ConsultarLoteRpsResposta resposta = ConsultaLote("1");
            Assert.Equal(4, resposta.Situacao);
            tcCompNfse[] notas = ((ConsultarLoteRpsRespostaListaNfse)resposta.Item).CompNfse;
            Assert.Equal(2, notas.Length);
            Assert.Equal("2", Declaracao(notas[1]).Rps.IdentificacaoRps.Numero);
            tcCompNfse nfse = notas[0];
            Assert.Equal("1", nfse.Nfse.InfNfse.Numero);
            Assert.Equal("Maria da Silva", Declaracao(nfse).Tomador.RazaoSocial);
            // The verification code is random for each NFS-e, so finding it in the saved file
            // shows the file holds the service's answer for NFS-e 1. The trailing < keeps a longer
            // value from matching.
            Assert.Contains("<CodigoVerificacao>" + nfse.Nfse.InfNfse.CodigoVerificacao + "<", File.ReadAllText(CONSULTAS + "1.xml"));
        }

        /// <summary>
        /// RPS 2 gets NFS-e 2, the second one issued to the CNPJ. The tomador's document must come
        /// back as the Cnpj choice, not Cpf.
        /// </summary>
        [Fact]
        public void ConsultarNfseRpsDevolveCompNfse() {
            Envia(Le<EnviarLoteRpsEnvio>("enviar_lote.xml"));
            object nfse = ConsultaRps("2");
            Assert.Equal("2", ((tcCompNfse)nfse).Nfse.InfNfse.Numero);
            Assert.Equal("2", Declaracao(nfse).Rps.IdentificacaoRps.Numero);
            Assert.Equal("33000167000101", Declaracao(nfse).Tomador.IdentificacaoTomador.CpfCnpj.Item);
            Assert.Equal(ItemChoiceType.Cnpj, Declaracao(nfse).Tomador.IdentificacaoTomador.CpfCnpj.ItemElementName);
            Assert.True(File.Exists(CONSULTAS + "2.xml"));
        }

        [Fact]
        public void ConsultarNfseDevolveListaNfseOuE78() {
            Envia(Le<EnviarLoteRpsEnvio>("enviar_lote.xml"));
            Assert.Equal("1", ((ConsultarNfseFaixaRespostaListaNfse)ConsultaNumero("1")).CompNfse[0].Nfse.InfNfse.Numero);
            Assert.Equal("E78", ((ListaMensagemRetorno)ConsultaNumero("9")).MensagemRetorno[0].Codigo);
        }

        [Fact]
        public void CancelarNfseUmaVezSo() {
            Envia(Le<EnviarLoteRpsEnvio>("enviar_lote.xml"));
            tcConfirmacaoCancelamento confirmacao = ((RetCancelamento)Cancela()).NfseCancelamento[0].Confirmacao;
            Assert.Equal("1", confirmacao.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero);
            Assert.Equal(1, confirmacao.Pedido.InfPedidoCancelamento.CodigoCancelamento);
            Assert.True(File.Exists("XmlPrefeitura/cancelamento/11222333000181_1.xml"));
            Assert.Equal("E79", ((ListaMensagemRetorno)Cancela()).MensagemRetorno[0].Codigo);
        }

        /// <summary>
        /// Given 3 tries and an interval of 10, the synchronous send answers with the lote's
        /// consultation once NFS-e exist.
        /// </summary>
        [Fact]
        public void EnviarLoteRpsSincronoDevolveNfseDoLoteOuOEnvio() {
            string resposta = "";
            BeltaroEnviarLoteRpsEnvio envio = new BeltaroEnviarLoteRpsEnvio { EnviarLoteRpsEnvio = Le<EnviarLoteRpsEnvio>("enviar_lote.xml") };
            plugin.BeltaroEnviarLoteRpsSincrono(envio, url, null, 3, 10, ref resposta);
            ConsultarLoteRpsResposta lote = Resposta<ConsultarLoteRpsResposta>(resposta);
            Assert.Equal(4, lote.Situacao);
            Assert.Equal("1", ((ConsultarLoteRpsRespostaListaNfse)lote.Item).CompNfse[0].Nfse.InfNfse.Numero);
            // the same lote again gets no protocol: the answer is the send's
            plugin.BeltaroEnviarLoteRpsSincrono(envio, url, null, 3, 10, ref resposta);
            Assert.Equal(ItemsChoiceType3.ListaMensagemRetorno, Resposta<EnviarLoteRpsResposta>(resposta).ItemsElementName[0]);
        }

        // ExigibilidadeISS goes to Curitiba as NaturezaOperacao, and comes back from it.
        [Fact]
        public void ExigibilidadeIssVaiComoNaturezaOperacaoEVolta() {
            // The arrays pair by index. With n = 4, ExigibilidadeISS 5 goes out as
            // NaturezaOperacao 4 and comes back as 5. Values 1 and 4 both go out as 1 and come
            // back as 1, and values 2 and 3 both come back as 3.
            sbyte[] exigibilidade = { 1, 2, 3, 4, 5, 6, 7 };
            int[] natureza = { 1, 3, 3, 1, 4, 5, 6 };
            sbyte[] volta = { 1, 3, 3, 1, 5, 6, 7 };
            for (int n = 0; n < exigibilidade.Length; n++) {
                EnviarLoteRpsEnvio lote = Le<EnviarLoteRpsEnvio>("enviar_lote.xml");
                lote.LoteRps.QuantidadeRps = 1;
                tcInfDeclaracaoPrestacaoServico rps = lote.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico;
                rps.Rps.IdentificacaoRps.Numero = "" + (10 + n);
                rps.Servico.ExigibilidadeISS = exigibilidade[n];
                Envia(lote);
                Assert.Equal(volta[n], Declaracao(ConsultaRps("" + (10 + n))).Servico.ExigibilidadeISS);
                Assert.Contains("<NaturezaOperacao>" + natureza[n] + "<", File.ReadAllText(CONSULTAS + (n + 1) + ".xml"));
            }
        }

        // Values as sent to Curitiba (BaseCalculo, Aliquota as a fraction, ISS retido, ValorLiquidoNfse) and back;
        // a foreign tomador (Uf EX) goes with municipality 99999.
        [Fact]
        public void RpsConvertidoParaCuritiba() {
            EnviarLoteRpsEnvio lote = Le<EnviarLoteRpsEnvio>("enviar_lote.xml");
            tcValoresDeclaracaoServico valores = lote.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.Valores;
            valores.DescontoIncondicionado = 50;
            valores.DescontoIncondicionadoSpecified = true;
            lote.LoteRps.ListaRps[1].InfDeclaracaoPrestacaoServico.Tomador.Endereco.Uf = "EX";
            Envia(lote);
            object primeira = ConsultaRps("1");
            string enviada = File.ReadAllText(CONSULTAS + "1.xml");
            // The closing < in each expected text keeps a longer number, such as 850.001, from
            // matching.
            Assert.Contains("<BaseCalculo>850.00<", enviada);
            Assert.Contains("<Aliquota>0.05<", enviada);
            Assert.Contains("<ValorIssRetido>0<", enviada);
            Assert.Contains("<ValorLiquidoNfse>943.50<", enviada);
            Assert.Equal(943.50m, ((tcCompNfse)primeira).Nfse.InfNfse.ValoresNfse.ValorLiquidoNfse);
            object segunda = ConsultaRps("2");
            enviada = File.ReadAllText(CONSULTAS + "2.xml");
            Assert.Contains("<ValorIssRetido>10.00<", enviada);
            Assert.Contains("<ValorLiquidoNfse>490.00<", enviada);
            Assert.Equal(490.00m, ((tcCompNfse)segunda).Nfse.InfNfse.ValoresNfse.ValorLiquidoNfse);
            // The foreign tomador's municipality comes back as 99999 in the rebuilt declaration.
            Assert.Equal(99999, Declaracao(segunda).Tomador.Endereco.CodigoMunicipio);
        }

        // The service's refusals reach the host: a lote sent twice, an unknown protocol (Situacao 3), an unknown RPS.
        [Fact]
        public void MensagensDoServicoChegamAoHost() {
            Envia(Le<EnviarLoteRpsEnvio>("enviar_lote.xml"));
            EnviarLoteRpsResposta repetido = Resposta<EnviarLoteRpsResposta>(Envia(Le<EnviarLoteRpsEnvio>("enviar_lote.xml")));
            Assert.Equal(2, ((ListaMensagemRetorno)repetido.Items[0]).MensagemRetorno.Length);
            ConsultarLoteRpsResposta lote = ConsultaLote("99");
            Assert.Equal(3, lote.Situacao);
            Assert.Equal("E86", ((ListaMensagemRetorno)lote.Item).MensagemRetorno[0].Codigo);
            Assert.Equal("E92", ((ListaMensagemRetorno)ConsultaRps("99")).MensagemRetorno[0].Codigo);
        }
    }
}

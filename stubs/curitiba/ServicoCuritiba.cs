// Stand-in of Curitiba's NFS-e web service (WS - NFS-e V1.0.0.1), which can't be reached from here: it serves
// SOAP 1.1 over HTTP on 127.0.0.1, reads and writes the proxy's own types (proxy_curitiba) with the namespace
// and SOAP actions that WSNFSeV1001 declares, and keeps the lotes and NFS-e that it issues in memory while it runs.
// Usage: mono curitiba.exe PORT
namespace curitiba {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Web.Services.Protocols;
    using System.Xml;
    using System.Xml.Serialization;
    using proxy_curitiba;

    public class ServicoCuritiba {
        private const string NAMESPACE = "https://www.e-governeapps2.com.br/";
        private const string SOAP = "http://schemas.xmlsoap.org/soap/envelope/";

        private class Nota {
            public string Protocolo;
            public bool Cancelada;
            public tcInfNfse InfNfse;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly List<Nota> notas = new List<Nota>();
        private readonly Dictionary<string, ulong> ultimoNumero = new Dictionary<string, ulong>();
        private int ultimoProtocolo;

        public static void Main(string[] args) {
            new ServicoCuritiba().Inicia(int.Parse(args[0]));
            Console.WriteLine("Stand-in of Curitiba's NFS-e service at http://127.0.0.1:" + args[0] + "/nfsews.asmx");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Inicia(int porta) {
            listener.Prefixes.Add("http://127.0.0.1:" + porta + "/");
            listener.Start();
            Thread thread = new Thread(Atende);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Atende() {
            while (true) {
                HttpListenerContext contexto = listener.GetContext();
                MemoryStream saida = new MemoryStream();
                XmlWriter writer = XmlWriter.Create(saida, new XmlWriterSettings { Encoding = new UTF8Encoding(false) });
                writer.WriteStartElement("soap", "Envelope", SOAP);
                writer.WriteStartElement("soap", "Body", SOAP);
                try {
                    Responde(contexto.Request, writer);
                } catch (Exception erro) {
                    contexto.Response.StatusCode = 500;
                    writer.WriteStartElement("soap", "Fault", SOAP);
                    writer.WriteElementString("faultcode", "soap:Client");
                    writer.WriteElementString("faultstring", (erro.InnerException ?? erro).Message);
                }
                writer.WriteEndDocument();
                writer.Close();
                contexto.Response.ContentType = "text/xml; charset=utf-8";
                contexto.Response.ContentLength64 = saida.Length;
                contexto.Response.OutputStream.Write(saida.ToArray(), 0, (int)saida.Length);
                contexto.Response.Close();
            }
        }

        // The operation is the Body's element; its parameter, type, answer and SOAP action are WSNFSeV1001's.
        private void Responde(HttpListenerRequest pedido, XmlWriter writer) {
            XmlDocument documento = new XmlDocument();
            documento.Load(pedido.InputStream);
            XmlElement operacao = (XmlElement)documento.GetElementsByTagName("Body", SOAP)[0].FirstChild;
            MethodInfo metodo = typeof(WSNFSeV1001).GetMethod(operacao.LocalName);
            MethodInfo tratador = GetType().GetMethod(operacao.LocalName, BindingFlags.NonPublic | BindingFlags.Instance);
            if (operacao.NamespaceURI != NAMESPACE || metodo == null || tratador == null) {
                throw new Exception("Operação não atendida: " + operacao.LocalName);
            }
            string acao = ((SoapDocumentMethodAttribute)metodo.GetCustomAttributes(typeof(SoapDocumentMethodAttribute), false)[0]).Action;
            if (pedido.Headers["SOAPAction"] != "\"" + acao + "\"") {
                throw new Exception("SOAPAction inválida: " + pedido.Headers["SOAPAction"]);
            }
            ParameterInfo parametro = metodo.GetParameters()[0];
            XmlSerializer entrada = new XmlSerializer(parametro.ParameterType, new XmlRootAttribute(parametro.Name) { Namespace = NAMESPACE });
            object envio = entrada.Deserialize(new XmlNodeReader(operacao.FirstChild));
            object resposta;
            lock (notas) {
                resposta = tratador.Invoke(this, new object[] { envio });
            }
            writer.WriteStartElement(operacao.LocalName + "Response", NAMESPACE);
            new XmlSerializer(metodo.ReturnType, new XmlRootAttribute(operacao.LocalName + "Result") { Namespace = NAMESPACE }).Serialize(writer, resposta);
        }

        private EnviarLoteRpsResposta RecepcionarLoteRps(EnviarLoteRpsEnvio envio) {
            tcLoteRps lote = envio.LoteRps;
            List<MensagemRetorno> erros = new List<MensagemRetorno>();
            foreach (Rps rps in lote.ListaRps) {
                tcInfRps rpsInf = rps.InfRps;
                if (Busca(rpsInf.Prestador.Cnpj, n => MesmoRps(n.IdentificacaoRps, rpsInf.IdentificacaoRps)) != null) {
                    erros.Add(Mensagem("E10", "RPS " + rpsInf.IdentificacaoRps.Numero + " já informado.", "Informe um RPS ainda não enviado: o número, a série e o tipo já constam de outra NFS-e do prestador."));
                }
                if (rpsInf.Prestador.Cnpj != lote.Cnpj) {
                    erros.Add(Mensagem("E46", "CNPJ do prestador do RPS " + rpsInf.IdentificacaoRps.Numero + " diferente do CNPJ do lote.", "Informe no RPS o mesmo CNPJ do lote."));
                }
            }
            EnviarLoteRpsResposta resposta = new EnviarLoteRpsResposta();
            if (erros.Count > 0) {
                resposta.ListaMensagemRetorno = erros.ToArray();
                return resposta;
            }
            resposta.NumeroLote = lote.NumeroLote;
            resposta.DataRecebimento = DateTime.Now;
            resposta.Protocolo = (++ultimoProtocolo).ToString();
            foreach (Rps rps in lote.ListaRps) {
                tcInfRps rpsInf = rps.InfRps;
                ulong numero;
                ultimoNumero.TryGetValue(lote.Cnpj, out numero);
                ultimoNumero[lote.Cnpj] = ++numero;
                tcInfNfse nfse = new tcInfNfse();
                nfse.Numero = numero;
                nfse.CodigoVerificacao = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
                nfse.DataEmissao = DateTime.Now;
                nfse.IdentificacaoRps = rpsInf.IdentificacaoRps;
                nfse.DataEmissaoRps = rpsInf.DataEmissao;
                nfse.Competencia = rpsInf.DataEmissao;
                nfse.NaturezaOperacao = rpsInf.NaturezaOperacao;
                nfse.RegimeEspecialTributacao = rpsInf.RegimeEspecialTributacao ?? 0;
                nfse.OptanteSimplesNacional = rpsInf.OptanteSimplesNacional;
                nfse.IncentivadorCultural = rpsInf.IncentivadorCultural;
                nfse.Servico = rpsInf.Servico;
                nfse.PrestadorServico = new tcDadosPrestador { IdentificacaoPrestador = rpsInf.Prestador };
                nfse.TomadorServico = rpsInf.Tomador;
                nfse.OrgaoGerador = new tcIdentificacaoOrgaoGerador { CodigoMunicipio = 4106902, Uf = "PR" };
                notas.Add(new Nota { Protocolo = resposta.Protocolo, InfNfse = nfse });
            }
            return resposta;
        }

        private ConsultarLoteRpsResposta ConsultarLoteRps(ConsultarLoteRpsEnvio envio) {
            ConsultarLoteRpsResposta resposta = new ConsultarLoteRpsResposta();
            List<tcCompNfse> lista = new List<tcCompNfse>();
            foreach (Nota nota in notas) {
                if (nota.Protocolo == envio.Protocolo && Cnpj(nota.InfNfse) == envio.Prestador.Cnpj) lista.Add(Comp(nota.InfNfse));
            }
            if (lista.Count == 0) {
                resposta.ListaMensagemRetorno = new MensagemRetorno[] { Mensagem("E86", "Número do protocolo de recebimento do lote inexistente para o prestador.", "Informe o protocolo recebido no envio do lote.") };
            } else {
                resposta.ListaNfse = new ListaNfse { CompNfse = lista.ToArray() };
            }
            return resposta;
        }

        private ConsultarNfseRpsResposta ConsultarNfsePorRps(ConsultarNfseRpsEnvio envio) {
            ConsultarNfseRpsResposta resposta = new ConsultarNfseRpsResposta();
            Nota nota = Busca(envio.Prestador.Cnpj, n => MesmoRps(n.IdentificacaoRps, envio.IdentificacaoRps));
            if (nota == null) {
                resposta.ListaMensagemRetorno = new MensagemRetorno[] { Mensagem("E92", "RPS não convertido em NFS-e para o prestador.", "Informe o número, a série e o tipo de um RPS enviado.") };
            } else {
                resposta.CompNfse = Comp(nota.InfNfse);
            }
            return resposta;
        }

        // An unknown number gets an empty ListaMensagemRetorno.
        private ConsultarNfseResposta ConsultarNfse(ConsultarNfseEnvio envio) {
            ConsultarNfseResposta resposta = new ConsultarNfseResposta();
            Nota nota = Busca(envio.Prestador.Cnpj, n => n.Numero == envio.NumeroNfse);
            if (nota == null) {
                resposta.ListaMensagemRetorno = new MensagemRetorno[0];
            } else {
                resposta.ListaNfse = new ListaNfse { CompNfse = new tcCompNfse[] { Comp(nota.InfNfse) } };
            }
            return resposta;
        }

        private CancelarNfseResposta CancelarNfse(CancelarNfseEnvio envio) {
            CancelarNfseResposta resposta = new CancelarNfseResposta();
            tcIdentificacaoNfse identificacao = envio.Pedido.InfPedidoCancelamento.IdentificacaoNfse;
            Nota nota = Busca(identificacao.Cnpj, n => n.Numero == identificacao.Numero);
            if (nota == null) {
                resposta.ListaMensagemRetorno = new MensagemRetorno[] { Mensagem("E78", "NFS-e " + identificacao.Numero + " inexistente para o prestador.", "Informe o número correto da NFS-e.") };
            } else if (nota.Cancelada) {
                resposta.ListaMensagemRetorno = new MensagemRetorno[] { Mensagem("E79", "NFS-e " + identificacao.Numero + " já cancelada.", "Não é preciso cancelá-la de novo.") };
            } else {
                nota.Cancelada = true;
                tcConfirmacaoCancelamento confirmacao = new tcConfirmacaoCancelamento { Pedido = envio.Pedido, DataHoraCancelamento = DateTime.Now };
                resposta.Cancelamento = new tcCancelamentoNfse { Confirmacao = confirmacao };
            }
            return resposta;
        }

        private Nota Busca(string cnpj, Predicate<tcInfNfse> condicao) {
            return notas.Find(n => Cnpj(n.InfNfse) == cnpj && condicao(n.InfNfse));
        }

        private static bool MesmoRps(tcIdentificacaoRps a, tcIdentificacaoRps b) {
            return a.Numero == b.Numero && a.Serie == b.Serie && a.Tipo == b.Tipo;
        }

        private static string Cnpj(tcInfNfse nfse) {
            return nfse.PrestadorServico.IdentificacaoPrestador.Cnpj;
        }

        private static tcCompNfse Comp(tcInfNfse nfse) {
            return new tcCompNfse { Nfse = new tcNfse { InfNfse = nfse } };
        }

        private static MensagemRetorno Mensagem(string codigo, string mensagem, string correcao) {
            return new MensagemRetorno { Codigo = codigo, Mensagem = mensagem, Correcao = correcao };
        }
    }
}

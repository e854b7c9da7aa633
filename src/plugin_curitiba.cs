/*
 * Translates the program's common NFS-e types (nfsetipos) to and from the proxy_curitiba
 * web-service client types, and carries out lot sending, lot, RPS and NFS-e queries, and
 * cancellation against that service. Each public Beltaro method follows the same path. It builds a
 * proxy request with a Converte…Envio method and serializes it to XML text for the log. For lot
 * sending and cancellation it signs elements when a certificate is given. It then deserializes the
 * text back into the typed request, calls the service, logs the serialized proxy response, and
 * converts it with a Converte…Resposta method into a common type whose XML is returned through the
 * ref parameter. Instance fields pass state between steps: the lot send response fills protocolo
 * for the synchronous poll, and the query and cancel conversions fill gsNumeroNota and
 * gsXmlPrefeitura, which decide whether the municipality's XML is saved.
 */
namespace plugins {
	using System;
	using System.IO;
	using System.Xml;
	using System.Text;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Security.Cryptography.X509Certificates;
    using nfsecomum;
    using nfsetipos;

	public class plugin_curitiba : IPluginSolucao {
        /// <summary>
        /// Lot protocol taken from the last send response that carried one;
        /// ConverteEnviarLoteRpsResposta writes it and BeltaroEnviarLoteRpsSincrono reads it, so
        /// concurrent calls on one instance share and overwrite it.
        /// </summary>
        public string protocolo = "";
        private const string VERSAONOVA = "6";
        /// <summary>
        /// Label appended to the first log line of every operation, so a log can be matched to this
        /// plugin build.
        /// </summary>
        private const string VERSAO = "v6 29/08/2023";
        private const string NAMESPACE = "http://isscuritiba.curitiba.pr.gov.br/iss/nfse.xsd";
        private const string CABECALHO = "";
        /// <summary>
        /// Raw XML of the last proxy response from a query or cancellation, kept so it can be saved
        /// as returned, before conversion to the common types.
        /// </summary>
        private string gsXmlPrefeitura = "";
        /// <summary>
        /// NFS-e number taken from the last converted note or cancellation confirmation; an empty
        /// value means no note was identified and the municipality XML is not saved.
        /// </summary>
        private string gsNumeroNota = "";


        /// <summary>
        /// Reports the plugin interface version through the ref parameter, using VERSAONOVA rather
        /// than the longer VERSAO log label.
        /// </summary>
        public void Versao(ref string versao)
        {
            versao = VERSAONOVA;
        }

        /// <summary>
        /// Fills both ref parameters with the fixed production and homologation endpoints; the
        /// caller picks one and passes it back as url to the Beltaro methods.
        /// </summary>
        public void RetornaURLs(ref string producao, ref string homologacao)
        {
            producao = "https://isscuritiba.curitiba.pr.gov.br/Iss.NfseWebService/nfsews.asmx";
            homologacao = "https://pilotoisscuritiba.curitiba.pr.gov.br/nfse_ws/nfsews.asmx";
        }

        private static bool ValidaCertificado(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            Log.WriteLine("Validando certificado: " + certificate.GetName());
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

		/// <summary>
		/// Sends an RPS lot. The common request is converted, serialized, signed when a certificate
		/// is present, and deserialized again so the web method receives a typed object. The reply
		/// is converted to the common EnviarLoteRpsResposta XML, which as a side effect stores the
		/// lot protocol in the protocolo field. Only the service call and the reply conversion are
		/// guarded; failures before them propagate to the caller.
		/// </summary>
		public void BeltaroEnviarLoteRps(BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            Log.WriteLine("plugin_curitiba BeltaroEnviarLoteRps " + VERSAO);

            // Conversion runs outside the try block, so a non-numeric lot or RPS number
            // (ulong.Parse) or a missing nested element throws straight to the caller instead of
            // producing the E99 reply.
            proxy_curitiba.EnviarLoteRpsEnvio enviarLoteRpsEnvio = ConverteEnviarLoteRpsEnvio(envio.EnviarLoteRpsEnvio);

            // envio em POST texto, assina, e envia:
            Stream stream = new MemoryStream(512000);
            // The same serializer is reused at the deserialize step below, so the signed text must
            // still match the proxy EnviarLoteRpsEnvio type.
            XmlSerializer serializer = new XmlSerializer(typeof(proxy_curitiba.EnviarLoteRpsEnvio));
            serializer.Serialize(stream, enviarLoteRpsEnvio);
            // Serialize leaves the stream position at the end; rewinding is required or Read would
            // return no bytes. Length counts only the bytes written, not the 512000 initial
            // capacity.
            stream.Seek(0, SeekOrigin.Begin);
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            string texto = Encoding.UTF8.GetString(bytes);
            Log.WriteLine("ENVIO convertido\r\n" + texto);

            // assinatura do xml uma tag por vez:
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(texto);
            // Without a certificate the lot is sent unsigned; the two log lines and both signing
            // calls are skipped.
            if (certificado != null)
            {
                Log.WriteLine("certificado versao:" + certificado.Version);
                Log.WriteLine("certificado expira:" + certificado.GetExpirationDateString());
                // AssinadorXml is called first for the LoteRps element, then for InfRps, working
                // on the same XmlDocument passed by ref.
                AssinadorXml.AssinaXML(certificado, "LoteRps", null, null, ref xDoc);
                AssinadorXml.AssinaXML(certificado, "InfRps", null, null, ref xDoc);
            }
            // The document's current XML, signed or not, becomes the text that is logged and
            // deserialized below.
            texto = xDoc.OuterXml;
            Log.WriteLine("ENVIO assinado\r\n" + texto);

            // converte para objeto para enviar assinado:
            stream = new MemoryStream(512000);
            // Writes the signed text back into a fresh stream and rewinds it so the serializer
            // reads it from the start.
            bytes = Encoding.UTF8.GetBytes(texto);
            stream.Write(bytes, 0, bytes.Length);
            stream.Seek(0, SeekOrigin.Begin);
            enviarLoteRpsEnvio = (proxy_curitiba.EnviarLoteRpsEnvio)serializer.Deserialize(stream);

            proxy_curitiba.WSNFSeV1001 nfseWs = new proxy_curitiba.WSNFSeV1001();
            nfseWs.Url = url;
            // A client certificate is attached only when the URL starts with the lowercase text
            // https; StartsWith with one argument is case-sensitive, so other spellings go without
            // one.
            if (url.StartsWith("https"))
            {
                nfseWs.ClientCertificates.Add(certificado);
            }

            // The try covers the service call and both reply conversions; any exception there
            // becomes the fixed E99 reply built in the catch.
            try
            {
                // Calls the service's RecepcionarLoteRps method; the proxy response is serialized
                // only so the log shows it as received.
                proxy_curitiba.EnviarLoteRpsResposta enviarLoteRpsResposta = nfseWs.RecepcionarLoteRps(enviarLoteRpsEnvio);
                stream = new MemoryStream(512000);
                serializer = new XmlSerializer(typeof(proxy_curitiba.EnviarLoteRpsResposta));
                serializer.Serialize(stream, enviarLoteRpsResposta);
                stream.Seek(0, SeekOrigin.Begin);
                bytes = new byte[stream.Length];
                stream.Read(bytes, 0, (int)stream.Length);
                texto = Encoding.UTF8.GetString(bytes);
                Log.WriteLine("RESPOSTA\r\n" + texto);

                // Converting the reply also sets protocolo when the service returned one, which
                // BeltaroEnviarLoteRpsSincrono relies on.
                nfsetipos.EnviarLoteRpsResposta enviarLoteRpsResposta2 = ConverteEnviarLoteRpsResposta(enviarLoteRpsResposta);
                stream = new MemoryStream(512000);
                serializer = new XmlSerializer(typeof(nfsetipos.EnviarLoteRpsResposta));
                serializer.Serialize(stream, enviarLoteRpsResposta2);
                stream.Seek(0, SeekOrigin.Begin);
                bytes = new byte[stream.Length];
                stream.Read(bytes, 0, (int)stream.Length);
                // The ref result is the common-type XML, not the proxy's own XML.
                resposta = Encoding.UTF8.GetString(bytes);

            }
            catch (Exception err)
            {
                // The fallback reply uses the ABRASF namespace and code E99, with the exception
                // message XML-escaped into Correcao; for example, a message containing a <
                // character arrives as &lt;. protocolo is not set on this path.
                Log.WriteLine("Nota com erro 2: catch: " + err.Message);
                resposta = "<EnviarLoteRpsResposta xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><ListaMensagemRetorno><MensagemRetorno>" +
                    "<Codigo>E99</Codigo>" +
                    "<Mensagem>Efetuar nova consulta para obtenção do retorno.</Mensagem>" +
                    "<Correcao>" + System.Security.SecurityElement.Escape(err.Message) + "</Correcao>" +
                    "</MensagemRetorno></ListaMensagemRetorno></EnviarLoteRpsResposta>";
            }
        }

        /// <summary>
        /// Emulates synchronous sending: sends the lot, then polls the lot query until the reply no
        /// longer shows situation 2. Up to tentativas polls are made, each after a pause of
        /// intervalo milliseconds. The ref result is the last reply obtained, either from the send
        /// or from the last poll.
        /// </summary>
        public void BeltaroEnviarLoteRpsSincrono(BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, int tentativas, int intervalo, ref string resposta) {
            Log.WriteLine("plugin_curitiba BeltaroEnviarLoteRpsSincrono " + VERSAO);
            // Cleared first so that a protocol left over from an earlier call cannot start polling
            // when this send fails.
            protocolo = "";
            BeltaroEnviarLoteRps(envio, url, certificado, ref resposta);
            // An empty protocol means the send returned errors or hit the catch block; the send
            // reply is returned as is, without polling.
            if (protocolo == "")
            {
                return;
            }
            // curitiba nao tem recepcao sincrona: consulta o lote ate sair de processamento
            BeltaroConsultarLoteRpsEnvio consulta = new BeltaroConsultarLoteRpsEnvio();
            consulta.ConsultarLoteRpsEnvio = new ConsultarLoteRpsEnvio();
            consulta.ConsultarLoteRpsEnvio.Prestador = new tcIdentificacaoPrestador();
            // The provider's CpfCnpj object is shared with the lot request, not copied field by
            // field.
            consulta.ConsultarLoteRpsEnvio.Prestador.CpfCnpj = envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj;
            consulta.ConsultarLoteRpsEnvio.Prestador.InscricaoMunicipal = envio.EnviarLoteRpsEnvio.LoteRps.InscricaoMunicipal;
            consulta.ConsultarLoteRpsEnvio.Protocolo = protocolo;
            // With tentativas 3 and intervalo 2000, at most three queries are made, each after a
            // two-second pause, so up to about six seconds are spent; with tentativas 0 no query
            // is made and the send reply is returned.
            for (int n = 0; n < tentativas; n++)
            {
                // The pause comes before each query, giving the service time to process the lot
                // before the first poll.
                System.Threading.Thread.Sleep(intervalo);
                BeltaroConsultarLoteRps(consulta, url, certificado, ref resposta);
                // The loop keeps polling only while the converted reply contains situation 2,
                // which ConverteConsultarLoteRpsResposta writes when the message list comes back
                // empty; notes (4), errors (3) or any other reply end the loop.
                if (!resposta.Contains("<Situacao>2</Situacao>"))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Queries a lot by protocol without signing, calls ConsultarLoteRps, and returns the
        /// common ConsultarLoteRpsResposta XML. Unlike the lot send, it has no try block, so
        /// service and conversion errors reach the caller. After conversion, when a note number was
        /// found, the raw proxy reply is saved for the provider.
        /// </summary>
        public void BeltaroConsultarLoteRps(BeltaroConsultarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta) {
            Log.WriteLine("plugin_curitiba BeltaroConsultarLoteRps " + VERSAO);

            proxy_curitiba.ConsultarLoteRpsEnvio consultarLoteRpsEnvio = ConverteConsultarLoteRpsEnvio(envio.ConsultarLoteRpsEnvio);

            Stream stream = new MemoryStream(512000);
            XmlSerializer serializer = new XmlSerializer(typeof(proxy_curitiba.ConsultarLoteRpsEnvio));
            serializer.Serialize(stream, consultarLoteRpsEnvio);
            stream.Seek(0, SeekOrigin.Begin);
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            string texto = Encoding.UTF8.GetString(bytes);
            Log.WriteLine("ENVIO convertido\r\n" + texto);

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(texto);
            // curitiba nao le assinatura

            // converte para objeto para enviar:
            stream = new MemoryStream(512000);
            bytes = Encoding.UTF8.GetBytes(texto);
            stream.Write(bytes, 0, bytes.Length);
            stream.Seek(0, SeekOrigin.Begin);
            consultarLoteRpsEnvio = (proxy_curitiba.ConsultarLoteRpsEnvio)serializer.Deserialize(stream);

            proxy_curitiba.WSNFSeV1001 nfseWs = new proxy_curitiba.WSNFSeV1001();
            nfseWs.Url = url;
            if (url.StartsWith("https"))
            {
                nfseWs.ClientCertificates.Add(certificado);
            }
            // Called with no exception handling, so a SOAP or network failure propagates out of
            // this method, and out of the synchronous poll loop that calls it.
            proxy_curitiba.ConsultarLoteRpsResposta consultarLoteRpsResposta = nfseWs.ConsultarLoteRps(consultarLoteRpsEnvio);
            stream = new MemoryStream(512000);
            serializer = new XmlSerializer(typeof(proxy_curitiba.ConsultarLoteRpsResposta));
            serializer.Serialize(stream, consultarLoteRpsResposta);
            stream.Seek(0, SeekOrigin.Begin);
            bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            texto = Encoding.UTF8.GetString(bytes);
            Log.WriteLine("RESPOSTA\r\n" + texto);
            gsXmlPrefeitura = texto; //grava xml separado no final da rotina

            // Converting the notes sets gsNumeroNota to the number of the first note in the list,
            // because the conversion walks the list backwards.
            nfsetipos.ConsultarLoteRpsResposta consultarLoteRpsResposta2 = ConverteConsultarLoteRpsResposta(consultarLoteRpsResposta);
            stream = new MemoryStream(512000);
            serializer = new XmlSerializer(typeof(nfsetipos.ConsultarLoteRpsResposta));
            serializer.Serialize(stream, consultarLoteRpsResposta2);
            stream.Seek(0, SeekOrigin.Begin);
            bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            resposta = Encoding.UTF8.GetString(bytes);

            // Saves the raw reply only when some conversion has set a note number on this
            // instance; the provider key is the CpfCnpj Item of the request.
            if (gsNumeroNota != "")
            {
                GravaXmlPrefeitura.GravaXmlPrefeituraConsulta(envio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item, gsNumeroNota, gsXmlPrefeitura);
            }
        }

        /// <summary>
        /// Looks up one NFS-e by its RPS identification, unsigned, through ConsultarNfsePorRps, and
        /// returns the common ConsultarNfseRpsResposta XML; when a note is found, the raw reply is
        /// saved under its number.
        /// </summary>
        public void BeltaroConsultarNfseRps(BeltaroConsultarNfseRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta) {
            Log.WriteLine("plugin_curitiba BeltaroConsultarNfseRps " + VERSAO);

            proxy_curitiba.ConsultarNfseRpsEnvio consultarNfseRpsEnvio = ConverteConsultarNfseRpsEnvio(envio.ConsultarNfseRpsEnvio);

            Stream stream = new MemoryStream(512000);
            XmlSerializer serializer = new XmlSerializer(typeof(proxy_curitiba.ConsultarNfseRpsEnvio));
            serializer.Serialize(stream, consultarNfseRpsEnvio);
            stream.Seek(0, SeekOrigin.Begin);
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            string texto = Encoding.UTF8.GetString(bytes);
            Log.WriteLine("ENVIO convertido\r\n" + texto);

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(texto);
            // curitiba nao le assinatura

            // converte para objeto para enviar:
            stream = new MemoryStream(512000);
            bytes = Encoding.UTF8.GetBytes(texto);
            stream.Write(bytes, 0, bytes.Length);
            stream.Seek(0, SeekOrigin.Begin);
            consultarNfseRpsEnvio = (proxy_curitiba.ConsultarNfseRpsEnvio)serializer.Deserialize(stream);

            proxy_curitiba.WSNFSeV1001 nfseWs = new proxy_curitiba.WSNFSeV1001();
            nfseWs.Url = url;
            if (url.StartsWith("https"))
            {
                nfseWs.ClientCertificates.Add(certificado);
            }
            // Called with no exception handling; errors propagate to the caller.
            proxy_curitiba.ConsultarNfseRpsResposta consultarNfseRpsResposta = nfseWs.ConsultarNfsePorRps(consultarNfseRpsEnvio);
            stream = new MemoryStream(512000);
            serializer = new XmlSerializer(typeof(proxy_curitiba.ConsultarNfseRpsResposta));
            serializer.Serialize(stream, consultarNfseRpsResposta);
            stream.Seek(0, SeekOrigin.Begin);
            bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            texto = Encoding.UTF8.GetString(bytes);
            Log.WriteLine("RESPOSTA\r\n" + texto);
            gsXmlPrefeitura = texto; //grava xml separado no final da rotina

            // When the reply carries a note, ConverteNfse sets gsNumeroNota, which makes the save
            // step below run.
            nfsetipos.ConsultarNfseRpsResposta consultarNfseRpsResposta2 = ConverteConsultarNfseRpsResposta(consultarNfseRpsResposta);
            stream = new MemoryStream(512000);
            serializer = new XmlSerializer(typeof(nfsetipos.ConsultarNfseRpsResposta));
            serializer.Serialize(stream, consultarNfseRpsResposta2);
            stream.Seek(0, SeekOrigin.Begin);
            bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            resposta = Encoding.UTF8.GetString(bytes);
            Log.WriteLine("RESPOSTA convertida\r\n" + texto);
            
            // The saved XML is the proxy response serialized before conversion, not the converted
            // common-type reply.
            if (gsNumeroNota != "")
            {
                GravaXmlPrefeitura.GravaXmlPrefeituraConsulta(envio.ConsultarNfseRpsEnvio.Prestador.CpfCnpj.Item, gsNumeroNota, gsXmlPrefeitura);
            }
        }

        /// <summary>
        /// Queries an NFS-e by number through ConsultarNfse and returns it in the common
        /// range-query shape ConsultarNfseFaixaResposta; at most one note is converted, and the raw
        /// reply is saved when a number is found.
        /// </summary>
        public void BeltaroConsultarNfse(BeltaroConsultarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta) {
            Log.WriteLine("plugin_curitiba BeltaroConsultarNfse " + VERSAO);

            // Only the initial number of the requested range is sent; the service is queried for a
            // single note.
            proxy_curitiba.ConsultarNfseEnvio consultarNfseEnvio = ConverteConsultarNfseEnvio(envio.ConsultarNfseFaixaEnvio);

            Stream stream = new MemoryStream(512000);
            XmlSerializer serializer = new XmlSerializer(typeof(proxy_curitiba.ConsultarNfseEnvio));
            serializer.Serialize(stream, consultarNfseEnvio);
            stream.Seek(0, SeekOrigin.Begin);
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            string texto = Encoding.UTF8.GetString(bytes);
            Log.WriteLine("ENVIO convertido\r\n" + texto);

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(texto);
            // curitiba nao le assinatura

            // converte para objeto para enviar:
            stream = new MemoryStream(512000);
            bytes = Encoding.UTF8.GetBytes(texto);
            stream.Write(bytes, 0, bytes.Length);
            stream.Seek(0, SeekOrigin.Begin);
            consultarNfseEnvio = (proxy_curitiba.ConsultarNfseEnvio)serializer.Deserialize(stream);

            proxy_curitiba.WSNFSeV1001 nfseWs = new proxy_curitiba.WSNFSeV1001();
            nfseWs.Url = url;
            if (url.StartsWith("https"))
            {
                nfseWs.ClientCertificates.Add(certificado);
            }
            proxy_curitiba.ConsultarNfseResposta consultarNfseResposta = nfseWs.ConsultarNfse(consultarNfseEnvio);
            stream = new MemoryStream(512000);
            serializer = new XmlSerializer(typeof(proxy_curitiba.ConsultarNfseResposta));
            serializer.Serialize(stream, consultarNfseResposta);
            stream.Seek(0, SeekOrigin.Begin);
            bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            texto = Encoding.UTF8.GetString(bytes);
            Log.WriteLine("RESPOSTA\r\n" + texto);
            gsXmlPrefeitura = texto; //grava xml separado no final da rotina

            // The conversion returns E78 "not found" text when the service answers with an empty
            // message list.
            nfsetipos.ConsultarNfseFaixaResposta consultarNfseFaixaResposta = ConverteConsultarNfseResposta(consultarNfseResposta);
            stream = new MemoryStream(512000);
            serializer = new XmlSerializer(typeof(nfsetipos.ConsultarNfseFaixaResposta));
            serializer.Serialize(stream, consultarNfseFaixaResposta);
            stream.Seek(0, SeekOrigin.Begin);
            bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            resposta = Encoding.UTF8.GetString(bytes);
            Log.WriteLine("RESPOSTA convertida\r\n" + texto);

            if (gsNumeroNota != "")
            {
                GravaXmlPrefeitura.GravaXmlPrefeituraConsulta(envio.ConsultarNfseFaixaEnvio.Prestador.CpfCnpj.Item, gsNumeroNota, gsXmlPrefeitura);
            }
        }

        /// <summary>
        /// Cancels an NFS-e: converts the request, signs the Pedido element when a certificate is
        /// present, calls CancelarNfse, and returns the common CancelarNfseResposta XML. When the
        /// reply carries a confirmation, the raw reply is saved through the cancellation variant of
        /// GravaXmlPrefeitura.
        /// </summary>
        public void BeltaroCancelarNfse(BeltaroCancelarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta) {
            Log.WriteLine("plugin_curitiba BeltaroCancelarNfse " + VERSAO);

            proxy_curitiba.CancelarNfseEnvio cancelarNfseEnvio = ConverteCancelarNfseEnvio(envio.CancelarNfseEnvio);

            Stream stream = new MemoryStream(512000);
            XmlSerializer serializer = new XmlSerializer(typeof(proxy_curitiba.CancelarNfseEnvio));
            serializer.Serialize(stream, cancelarNfseEnvio);
            stream.Seek(0, SeekOrigin.Begin);
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            string texto = Encoding.UTF8.GetString(bytes);
            Log.WriteLine("ENVIO convertido\r\n" + texto);

            // assinatura do xml uma tag por vez:
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(texto);
            // texto is replaced by the document's XML only when signing happened; otherwise the
            // unsigned serialized text is sent.
            if (certificado != null) {
                AssinadorXml.AssinaXML(certificado, "Pedido", null, null, ref xDoc);
                texto = xDoc.OuterXml;
            }
            Log.WriteLine("ENVIO assinado\r\n" + texto);

            // converte para objeto para enviar assinado:
            stream = new MemoryStream(512000);
            bytes = Encoding.UTF8.GetBytes(texto);
            stream.Write(bytes, 0, bytes.Length);
            stream.Seek(0, SeekOrigin.Begin);
            cancelarNfseEnvio = (proxy_curitiba.CancelarNfseEnvio)serializer.Deserialize(stream);

            proxy_curitiba.WSNFSeV1001 nfseWs = new proxy_curitiba.WSNFSeV1001();
            nfseWs.Url = url;
            if (url.StartsWith("https"))
            {
                nfseWs.ClientCertificates.Add(certificado);
            }
            // Called with no exception handling; a failure propagates to the caller and nothing is
            // saved.
            proxy_curitiba.CancelarNfseResposta cancelarNfseResposta = nfseWs.CancelarNfse(cancelarNfseEnvio);
            stream = new MemoryStream(512000);
            serializer = new XmlSerializer(typeof(proxy_curitiba.CancelarNfseResposta));
            serializer.Serialize(stream, cancelarNfseResposta);
            stream.Seek(0, SeekOrigin.Begin);
            bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            texto = Encoding.UTF8.GetString(bytes);
            Log.WriteLine("RESPOSTA\r\n" + texto);
            gsXmlPrefeitura = texto; //grava xml separado no final da rotina

            // A confirmation in the reply sets gsNumeroNota to the cancelled number; a reply with
            // only messages leaves it as it was.
            nfsetipos.CancelarNfseResposta cancelarNfseResposta2 = ConverteCancelarNfseResposta(cancelarNfseResposta);
            stream = new MemoryStream(512000);
            serializer = new XmlSerializer(typeof(nfsetipos.CancelarNfseResposta));
            serializer.Serialize(stream, cancelarNfseResposta2);
            stream.Seek(0, SeekOrigin.Begin);
            bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            resposta = Encoding.UTF8.GetString(bytes);
            Log.WriteLine("RESPOSTA convertida\r\n" + texto);

            if (gsNumeroNota != "")
            {
                // The provider key is the CpfCnpj Item of the cancellation request's NFS-e
                // identification.
                GravaXmlPrefeitura.GravaXmlPrefeituraCancelamento(envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item, gsNumeroNota, gsXmlPrefeitura);
            }

        }

		private string ConsultarSituacaoLoteRps(BeltaroConsultarLoteRpsEnvio envio, string url, X509Certificate2 certificado) {
            proxy_curitiba.ConsultarSituacaoLoteRpsEnvio orig = new proxy_curitiba.ConsultarSituacaoLoteRpsEnvio();
            orig.Prestador = new proxy_curitiba.tcIdentificacaoPrestador();
            orig.Prestador.Cnpj = envio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item;
            orig.Prestador.InscricaoMunicipal = envio.ConsultarLoteRpsEnvio.Prestador.InscricaoMunicipal;
            orig.Protocolo = envio.ConsultarLoteRpsEnvio.Protocolo;

            Stream stream = new MemoryStream(512000);
            XmlSerializer serializer = new XmlSerializer(typeof(proxy_curitiba.ConsultarSituacaoLoteRpsEnvio));
            serializer.Serialize(stream, orig);
            stream.Seek(0, SeekOrigin.Begin);
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            string texto = Encoding.UTF8.GetString(bytes);
            Log.WriteLine("ENVIO CONSULTA SITUACAO\r\n" + texto);

            proxy_curitiba.WSNFSeV1001 nfseWs = new proxy_curitiba.WSNFSeV1001();
            nfseWs.Url = url;
            if (url.StartsWith("https"))
            {
                nfseWs.ClientCertificates.Add(certificado);
            }

            string texto2 = "";
            Log.WriteLine("RESPOSTA CONSULTA SITUACAO\r\n" + texto2);
            return texto2;
        }

        /// <summary>
        /// Builds the proxy lot from the common lot, one proxy Rps per index up to QuantidadeRps,
        /// so the common ListaRps must hold at least that many entries or the loop throws
        /// IndexOutOfRangeException. Values are copied field by field. NaturezaOperacao is derived
        /// from ExigibilidadeISS, the calculation base and the net value are recomputed, and
        /// Aliquota is divided by 100, so 5 becomes 0.05 for a fractional type.
        /// </summary>
        private proxy_curitiba.EnviarLoteRpsEnvio ConverteEnviarLoteRpsEnvio(EnviarLoteRpsEnvio orig)
        {
            proxy_curitiba.EnviarLoteRpsEnvio dest = new proxy_curitiba.EnviarLoteRpsEnvio();
            dest.LoteRps = new proxy_curitiba.tcLoteRps();
            // ulong.Parse throws FormatException for non-digit text and OverflowException beyond
            // 18446744073709551615.
            dest.LoteRps.NumeroLote = ulong.Parse(orig.LoteRps.NumeroLote);
            dest.LoteRps.Cnpj = orig.LoteRps.CpfCnpj.Item;
            dest.LoteRps.InscricaoMunicipal = orig.LoteRps.InscricaoMunicipal;
            dest.LoteRps.QuantidadeRps = orig.LoteRps.QuantidadeRps;
            // Array length comes from the declared count, not from the length of the common list.
            dest.LoteRps.ListaRps = new proxy_curitiba.Rps[dest.LoteRps.QuantidadeRps];
            for (int n = 0; n < dest.LoteRps.QuantidadeRps; n++)
            {
                dest.LoteRps.ListaRps[n] = new proxy_curitiba.Rps();
                dest.LoteRps.ListaRps[n].InfRps = new proxy_curitiba.tcInfRps();
                proxy_curitiba.tcInfRps d = dest.LoteRps.ListaRps[n].InfRps;
                // o is the RPS part and oid the whole service declaration; most fiscal fields are
                // read from oid, while identification, date and status come from o.
                tcInfRps o = orig.LoteRps.ListaRps[n].InfDeclaracaoPrestacaoServico.Rps;
                tcInfDeclaracaoPrestacaoServico oid = orig.LoteRps.ListaRps[n].InfDeclaracaoPrestacaoServico;

                d.Servico = new proxy_curitiba.tcDadosServico();
                proxy_curitiba.tcDadosServico ds = d.Servico;
                tcDadosServico os = oid.Servico;

                d.IdentificacaoRps = new proxy_curitiba.tcIdentificacaoRps();
                // Same parsing rule as the lot number: the RPS number must be plain digits.
                d.IdentificacaoRps.Numero = ulong.Parse(o.IdentificacaoRps.Numero);
                d.IdentificacaoRps.Serie = o.IdentificacaoRps.Serie;
                // Convert.ToByte throws OverflowException outside 0–255 and FormatException for
                // non-numeric text.
                d.IdentificacaoRps.Tipo = Convert.ToByte(o.IdentificacaoRps.Tipo);
                d.DataEmissao = o.DataEmissao;
                // 1 = Tributação no município
                // 2 = Tributação fora do município
                // 3 = isenção 
                // 4 = imune
                // 5 = suspensa por decisao administrativa
                // 6 = suspensa por decisao judicial
                switch (os.ExigibilidadeISS)
                {
                    // ExigibilidadeISS 1 and 4 both map to NaturezaOperacao 1. Any value outside
                    // 1–7 matches no case and leaves NaturezaOperacao at its default.
                    case 1: case 4:
                        d.NaturezaOperacao = 1;
                        break;
                    // ExigibilidadeISS 2 and 3 both map to NaturezaOperacao 3.
                    case 2: case 3:
                        d.NaturezaOperacao = 3;
                        break;
                    case 5:
                        d.NaturezaOperacao = 4;
                        break;
                    case 6:
                        d.NaturezaOperacao = 5;
                        break;
                    // Value 7, absent from the list of codes above, is still accepted and mapped
                    // to 6.
                    case 7:
                        d.NaturezaOperacao = 6;
                        break;
                }
                // none = 0
                // microempresa = 1
                // estimativa = 2
                // soc-profissionais = 3
                // cooperativa = 4
                // microempreendedor = 5
                if (oid.RegimeEspecialTributacaoSpecified) d.RegimeEspecialTributacao = Convert.ToByte(oid.RegimeEspecialTributacao);
                // 1 = sim; 2 = não
                d.OptanteSimplesNacional = Convert.ToByte(oid.OptanteSimplesNacional);
                // 1 = sim; 2 = não
                d.IncentivadorCultural = Convert.ToByte(oid.IncentivoFiscal);
                // Status is copied numerically, with the same 0–255 range rule as Tipo.
                d.Status = Convert.ToByte(o.Status);
                // A substituted RPS is copied only when present; its number must parse as ulong
                // like the main one.
                if (o.RpsSubstituido != null)
                {
                    d.RpsSubstituido = new proxy_curitiba.tcIdentificacaoRps();
                    d.RpsSubstituido.Numero = ulong.Parse(o.RpsSubstituido.Numero);
                    d.RpsSubstituido.Serie = o.RpsSubstituido.Serie;
                    d.RpsSubstituido.Tipo = Convert.ToByte(o.RpsSubstituido.Tipo);
                }
                // Valores is created before any value is copied; vd and vo are short aliases for
                // the proxy and common value blocks.
                ds.Valores = new proxy_curitiba.tcValores();
                proxy_curitiba.tcValores vd = ds.Valores;
                tcValoresDeclaracaoServico vo = os.Valores;
                // Valor dos serviços prestados, antes das deduções
                vd.ValorServicos = vo.ValorServicos;
                vd.ValorDeducoes = vo.ValorDeducoes;
                vd.ValorPis = vo.ValorPis;
                vd.ValorCofins = vo.ValorCofins;
                vd.ValorInss = vo.ValorInss;
                vd.ValorIr = vo.ValorIr;
                vd.ValorCsll = vo.ValorCsll;
                // 1 = sim; 2 = não
                ds.Valores.IssRetido = Convert.ToByte(os.IssRetido);
                // indicar que é total da nota. Senão emissor deverá informar percentagem
                vd.ValorIss = vo.ValorIss;
                vd.OutrasRetencoes = vo.OutrasRetencoes;
                // Base = services − deductions (if specified) − unconditional discount (if
                // specified). For example, 1000 − 100 − 50 = 850; with neither specified the base
                // equals ValorServicos.
                vd.BaseCalculo = vo.ValorServicos;
                if (vo.ValorDeducoesSpecified)
                {
                    vd.BaseCalculo -= vo.ValorDeducoes;
                }
                if (vo.DescontoIncondicionadoSpecified)
                {
                    vd.BaseCalculo -= vo.DescontoIncondicionado;
                }
                // Valor em percentual
                vd.Aliquota = vo.Aliquota / 100;
                // Retained ISS equals ValorIss only when IssRetido is 1; any other value,
                // including 2, gives 0.
                if (os.IssRetido == 1)
                {
                    vd.ValorIssRetido = vd.ValorIss;
                }
                else
                {
                    vd.ValorIssRetido = 0;
                }
                // Net value = services − retained ISS − each specified retention and discount. For
                // example, services 1000, ISS 50 retained, PIS 6.50 and COFINS 30 specified,
                // nothing else: 1000 − 50 − 6.50 − 30 = 913.50. An unspecified field is not
                // subtracted even if it holds a value.
                vd.ValorLiquidoNfse = vo.ValorServicos - vd.ValorIssRetido;
                if (vo.ValorPisSpecified)
                {
                    vd.ValorLiquidoNfse -= vo.ValorPis;
                }
                if (vo.ValorCofinsSpecified)
                {
                    vd.ValorLiquidoNfse -= vo.ValorCofins;
                }
                if (vo.ValorInssSpecified)
                {
                    vd.ValorLiquidoNfse -= vo.ValorInss;
                }
                if (vo.ValorIrSpecified)
                {
                    vd.ValorLiquidoNfse -= vo.ValorIr;
                }
                if (vo.ValorCsllSpecified)
                {
                    vd.ValorLiquidoNfse -= vo.ValorCsll;
                }
                if (vo.OutrasRetencoesSpecified)
                {
                    vd.ValorLiquidoNfse -= vo.OutrasRetencoes;
                }
                if (vo.DescontoIncondicionadoSpecified)
                {
                    vd.ValorLiquidoNfse -= vo.DescontoIncondicionado;
                }
                if (vo.DescontoCondicionadoSpecified)
                {
                    vd.ValorLiquidoNfse -= vo.DescontoCondicionado;
                }
                // Both discounts are copied whether or not their Specified flags are set; only the
                // net-value arithmetic checks the flags.
                vd.DescontoCondicionado = vo.DescontoCondicionado;
                vd.DescontoIncondicionado = vo.DescontoIncondicionado;
                // Service classification, description and municipality are copied unchanged.
                ds.ItemListaServico = os.ItemListaServico;
                ds.CodigoCnae = os.CodigoCnae;
                ds.CodigoTributacaoMunicipio = os.CodigoTributacaoMunicipio;
                ds.Discriminacao = os.Discriminacao;
                ds.CodigoMunicipio = os.CodigoMunicipio;

                // The CpfCnpj Item goes into the proxy's Cnpj field whatever its element name.
                d.Prestador = new proxy_curitiba.tcIdentificacaoPrestador();
                d.Prestador.Cnpj = oid.Prestador.CpfCnpj.Item;
                d.Prestador.InscricaoMunicipal = oid.Prestador.InscricaoMunicipal;
                // A Tomador element is always created, and stays empty when the common RPS has
                // none.
                d.Tomador = new proxy_curitiba.tcDadosTomador();
                proxy_curitiba.tcDadosTomador td = d.Tomador;
                if (oid.Tomador != null)
                {
                    tcDadosTomador ot = oid.Tomador;
                    if (ot.IdentificacaoTomador != null)
                    {
                        td.IdentificacaoTomador = new proxy_curitiba.tcIdentificacaoTomador();
                        if (ot.IdentificacaoTomador.CpfCnpj != null)
                        {
                            td.IdentificacaoTomador.CpfCnpj = new proxy_curitiba.tcCpfCnpj();
                            // The element name of the choice decides the target: Cnpj goes to
                            // Cnpj, and every other name goes to Cpf.
                            if (ot.IdentificacaoTomador.CpfCnpj.ItemElementName == ItemChoiceType.Cnpj)
                            {
                                td.IdentificacaoTomador.CpfCnpj.Cnpj = ot.IdentificacaoTomador.CpfCnpj.Item;
                            }
                            else
                            {
                                td.IdentificacaoTomador.CpfCnpj.Cpf = ot.IdentificacaoTomador.CpfCnpj.Item;
                            }
                        }
                        td.IdentificacaoTomador.InscricaoMunicipal = ot.IdentificacaoTomador.InscricaoMunicipal;
                    }
                    // RazaoSocial is copied even when the identification block is absent.
                    td.RazaoSocial = ot.RazaoSocial;
                    if (ot.Endereco != null)
                    {
                        td.Endereco = new proxy_curitiba.tcEndereco();
                        td.Endereco.Endereco = ot.Endereco.Endereco;
                        td.Endereco.Numero = ot.Endereco.Numero;
                        td.Endereco.Complemento = ot.Endereco.Complemento;
                        td.Endereco.Bairro = ot.Endereco.Bairro;
                        td.Endereco.CodigoMunicipio = ot.Endereco.CodigoMunicipio;
                        td.Endereco.Uf = ot.Endereco.Uf;
                        td.Endereco.Cep = ot.Endereco.Cep;
                        // Uf must be non-null when an address is present, since Equals is called
                        // on it; for the value EX the municipality code is replaced by 99999.
                        if (td.Endereco.Uf.Equals("EX"))
                        {
                            td.Endereco.CodigoMunicipio = 99999;
                        }
                    }
                    if (ot.Contato != null)
                    {
                        td.Contato = new proxy_curitiba.tcContato();
                        td.Contato.Telefone = ot.Contato.Telefone;
                        td.Contato.Email = ot.Contato.Email;
                    }
                }
                // No intermediary is sent, even if the common RPS declares one.
                d.IntermediarioServico = null;
            }
            return dest;
        }

        /// <summary>
        /// Turns the proxy send reply into the common choice structure of parallel Items and
        /// ItemsElementName arrays. A message list takes precedence, producing a single
        /// ListaMensagemRetorno item and leaving protocolo untouched. Otherwise each non-null lot
        /// field becomes one entry, and a Protocolo also updates the instance's protocolo field.
        /// </summary>
        private nfsetipos.EnviarLoteRpsResposta ConverteEnviarLoteRpsResposta(proxy_curitiba.EnviarLoteRpsResposta orig)
        {
            nfsetipos.EnviarLoteRpsResposta dest = new nfsetipos.EnviarLoteRpsResposta();
            if (orig.ListaMensagemRetorno != null)
            {
                // Both arrays must keep the same length and order, since each ItemsElementName
                // entry names the element of the Items entry at the same index.
                dest.Items = new object[1];
                dest.ItemsElementName = new ItemsChoiceType3[1];
                dest.ItemsElementName[0] = nfsetipos.ItemsChoiceType3.ListaMensagemRetorno;
                dest.Items[0] = new nfsetipos.ListaMensagemRetorno();
                ConverteListaMensagemRetorno(orig.ListaMensagemRetorno, (nfsetipos.ListaMensagemRetorno)dest.Items[0]);
            }
            else
            {
                // Counting first lets the arrays be sized exactly. If all three fields are null,
                // Items and ItemsElementName stay null.
                int qtdObj = 0;
                if (orig.NumeroLote != null) qtdObj++;
                if (orig.DataRecebimento != null) qtdObj++;
                if (orig.Protocolo != null) qtdObj++;

                if (qtdObj > 0)
                {
                    dest.Items = new object[qtdObj];
                    dest.ItemsElementName = new ItemsChoiceType3[qtdObj];

                    // Entries are filled in the fixed order NumeroLote, DataRecebimento,
                    // Protocolo. With only NumeroLote and Protocolo present, qtdObj is 2 and the
                    // arrays hold [NumeroLote, Protocolo].
                    int ix = 0;
                    if (orig.NumeroLote != null)
                    {
                        dest.ItemsElementName[ix] = nfsetipos.ItemsChoiceType3.NumeroLote;
                        dest.Items[ix] = Convert.ToString(orig.NumeroLote);
                        ix++;
                    }
                    if (orig.DataRecebimento != null)
                    {
                        dest.ItemsElementName[ix] = nfsetipos.ItemsChoiceType3.DataRecebimento;
                        dest.Items[ix] = orig.DataRecebimento;
                        ix++;
                    }
                    if (orig.Protocolo != null)
                    {
                        dest.ItemsElementName[ix] = nfsetipos.ItemsChoiceType3.Protocolo;
                        dest.Items[ix] = orig.Protocolo;
                        // This is the only place in the class that sets protocolo, and the
                        // synchronous send polls only when it has been set here.
                        protocolo = orig.Protocolo;
                        ix++;
                    }
                }
            }
            return dest;
        }

        /// <summary>
        /// Copies provider and protocol into the proxy lot query; the CpfCnpj Item lands in Cnpj
        /// whatever its element name.
        /// </summary>
        public proxy_curitiba.ConsultarLoteRpsEnvio ConverteConsultarLoteRpsEnvio(ConsultarLoteRpsEnvio orig) {
            proxy_curitiba.ConsultarLoteRpsEnvio dest = new proxy_curitiba.ConsultarLoteRpsEnvio();
            dest.Prestador = new proxy_curitiba.tcIdentificacaoPrestador();
            dest.Prestador.Cnpj = orig.Prestador.CpfCnpj.Item;
            dest.Prestador.InscricaoMunicipal = orig.Prestador.InscricaoMunicipal;
            dest.Protocolo = orig.Protocolo;
            return dest;
        }

        /// <summary>
        /// Same mapping as ConverteConsultarLoteRpsEnvio, but for the proxy's lot-situation request
        /// type.
        /// </summary>
        public proxy_curitiba.ConsultarSituacaoLoteRpsEnvio ConverteConsultarSituacaoLoteRpsEnvio(ConsultarLoteRpsEnvio orig) {
            proxy_curitiba.ConsultarSituacaoLoteRpsEnvio dest = new proxy_curitiba.ConsultarSituacaoLoteRpsEnvio();
            dest.Prestador = new proxy_curitiba.tcIdentificacaoPrestador();
            dest.Prestador.Cnpj = orig.Prestador.CpfCnpj.Item;
            dest.Prestador.InscricaoMunicipal = orig.Prestador.InscricaoMunicipal;
            dest.Protocolo = orig.Protocolo;
            return dest;
        }

        /// <summary>
        /// Maps the lot query reply and sets Situacao from what came back: 4 when notes are
        /// present, 2 with an E99 "in processing" message when the message list is empty, and 3
        /// when it holds messages. If both lists are null, Situacao and Item stay unset.
        /// </summary>
        public nfsetipos.ConsultarLoteRpsResposta ConverteConsultarLoteRpsResposta(proxy_curitiba.ConsultarLoteRpsResposta orig) {
            nfsetipos.ConsultarLoteRpsResposta dest = new nfsetipos.ConsultarLoteRpsResposta();
            // Notes take precedence over messages; an empty CompNfse array falls through to the
            // message branch.
            if (orig.ListaNfse != null && orig.ListaNfse.CompNfse != null && orig.ListaNfse.CompNfse.Length > 0)
            {
                // Situacao 4 is set when at least one note is present, whatever the notes' own
                // status.
                dest.Situacao = 4;
                dest.Item = new nfsetipos.ConsultarLoteRpsRespostaListaNfse();
                ((nfsetipos.ConsultarLoteRpsRespostaListaNfse)dest.Item).CompNfse = new nfsetipos.tcCompNfse[orig.ListaNfse.CompNfse.Length];
                // todas as notas do lote; da ultima para a primeira, o xml da prefeitura fica gravado com o numero da primeira
                for (int n = orig.ListaNfse.CompNfse.Length - 1; n >= 0; n--)
                {
                    ((nfsetipos.ConsultarLoteRpsRespostaListaNfse)dest.Item).CompNfse[n] = new nfsetipos.tcCompNfse();
                    ((nfsetipos.ConsultarLoteRpsRespostaListaNfse)dest.Item).CompNfse[n].Nfse = new nfsetipos.tcNfse();
                    ((nfsetipos.ConsultarLoteRpsRespostaListaNfse)dest.Item).CompNfse[n].Nfse.versao = "2.00";
                    ((nfsetipos.ConsultarLoteRpsRespostaListaNfse)dest.Item).CompNfse[n].Nfse.InfNfse = new nfsetipos.tcInfNfse();
                    // Each proxy note goes through ConverteNfse, which also overwrites
                    // gsNumeroNota each time.
                    proxy_curitiba.tcInfNfse onf = orig.ListaNfse.CompNfse[n].Nfse.InfNfse;
                    nfsetipos.tcInfNfse dnf = ((nfsetipos.ConsultarLoteRpsRespostaListaNfse)dest.Item).CompNfse[n].Nfse.InfNfse;
                    ConverteNfse(onf, dnf);
                }
            }
            else if (orig.ListaMensagemRetorno != null)
            {
                // Inside this branch the list is known to be non-null, so this case covers only a
                // zero-length list.
                if (orig.ListaMensagemRetorno == null || orig.ListaMensagemRetorno.Length == 0)
                {
                    // Situacao 2 is the value the synchronous send keeps polling on.
                    dest.Situacao = 2;
                    dest.Item = new ListaMensagemRetorno();
                    ((nfsetipos.ListaMensagemRetorno)dest.Item).MensagemRetorno = new tcMensagemRetorno[1];
                    ((nfsetipos.ListaMensagemRetorno)dest.Item).MensagemRetorno[0] = new tcMensagemRetorno();
                    ((nfsetipos.ListaMensagemRetorno)dest.Item).MensagemRetorno[0].Codigo = "E99";
                    ((nfsetipos.ListaMensagemRetorno)dest.Item).MensagemRetorno[0].Mensagem = "RPS em processamento.";
                    ((nfsetipos.ListaMensagemRetorno)dest.Item).MensagemRetorno[0].Correcao = "Efetuar nova consulta para obtenção do retorno.";
                }
                else
                {
                    // Situacao 3: the service's messages are copied unchanged.
                    dest.Situacao = 3;
                    dest.Item = new ListaMensagemRetorno();
                    ConverteListaMensagemRetorno(orig.ListaMensagemRetorno, (nfsetipos.ListaMensagemRetorno)dest.Item);
                }
            }
            return dest;
        }

        /// <summary>
        /// Builds the query by RPS: provider plus the RPS number, series and type; the number must
        /// parse as ulong and the type must fit in a byte.
        /// </summary>
        public proxy_curitiba.ConsultarNfseRpsEnvio ConverteConsultarNfseRpsEnvio(ConsultarNfseRpsEnvio orig) {
            proxy_curitiba.ConsultarNfseRpsEnvio dest = new proxy_curitiba.ConsultarNfseRpsEnvio();
            dest.Prestador = new proxy_curitiba.tcIdentificacaoPrestador();
            dest.Prestador.Cnpj = orig.Prestador.CpfCnpj.Item;
            dest.Prestador.InscricaoMunicipal = orig.Prestador.InscricaoMunicipal;
            dest.IdentificacaoRps = new proxy_curitiba.tcIdentificacaoRps();
            dest.IdentificacaoRps.Numero = ulong.Parse(orig.IdentificacaoRps.Numero);
            dest.IdentificacaoRps.Serie = orig.IdentificacaoRps.Serie;
            dest.IdentificacaoRps.Tipo = Convert.ToByte(orig.IdentificacaoRps.Tipo);
            return dest;
        }

        /// <summary>
        /// Maps the query-by-RPS reply: a note takes precedence, an empty message list becomes an
        /// E99 "in processing" message, and a non-empty one is copied. If both are null, Item stays
        /// null.
        /// </summary>
        public nfsetipos.ConsultarNfseRpsResposta ConverteConsultarNfseRpsResposta(proxy_curitiba.ConsultarNfseRpsResposta orig) {
            nfsetipos.ConsultarNfseRpsResposta dest = new nfsetipos.ConsultarNfseRpsResposta();
            // pode ser que tenha CompNfse se numero for válido, ou ListaMensagemRetorno caso contrário
            if (orig.CompNfse != null)
            {
                nfsetipos.tcCompNfse cnf = new nfsetipos.tcCompNfse();
                cnf.Nfse = new nfsetipos.tcNfse();
                cnf.Nfse.versao = "2.00";
                cnf.Nfse.InfNfse = new nfsetipos.tcInfNfse();
                // Only InfNfse is converted; the note is wrapped in a fresh CompNfse with version
                // text 2.00.
                proxy_curitiba.tcInfNfse o = orig.CompNfse.Nfse.InfNfse;
                nfsetipos.tcInfNfse d = cnf.Nfse.InfNfse;
                ConverteNfse(o, d);
                // ConverteNfse has already set gsNumeroNota, so the caller will save the raw
                // reply.
                dest.Item = cnf;
            }
            else if (orig.ListaMensagemRetorno != null)
            {
                // se veio vazio, coloca algo que indique em processamento:
                if (orig.ListaMensagemRetorno == null || orig.ListaMensagemRetorno.Length == 0)
                {
                    // An empty message list is reported as still processing rather than as an
                    // empty reply.
                    dest.Item = new ListaMensagemRetorno();
                    ((nfsetipos.ListaMensagemRetorno)dest.Item).MensagemRetorno = new tcMensagemRetorno[1];
                    ((nfsetipos.ListaMensagemRetorno)dest.Item).MensagemRetorno[0] = new tcMensagemRetorno();
                    ((nfsetipos.ListaMensagemRetorno)dest.Item).MensagemRetorno[0].Codigo = "E99";
                    ((nfsetipos.ListaMensagemRetorno)dest.Item).MensagemRetorno[0].Mensagem = "RPS em processamento.";
                    ((nfsetipos.ListaMensagemRetorno)dest.Item).MensagemRetorno[0].Correcao = "Efetuar nova consulta para obtenção do retorno.";
                }
                else
                {
                    // A non-empty list is copied message by message.
                    dest.Item = new ListaMensagemRetorno();
                    ConverteListaMensagemRetorno(orig.ListaMensagemRetorno, (nfsetipos.ListaMensagemRetorno)dest.Item);
                }
            }
            return dest;
        }

        /// <summary>
        /// Sends only the provider and a single NFS-e number, taken from the range's initial number
        /// after Funcoes.FunGenericas.retornaNumeroNfse; the final number of the range is not used.
        /// </summary>
        public proxy_curitiba.ConsultarNfseEnvio ConverteConsultarNfseEnvio(ConsultarNfseFaixaEnvio orig) {
            proxy_curitiba.ConsultarNfseEnvio dest = new proxy_curitiba.ConsultarNfseEnvio();
            dest.Prestador = new proxy_curitiba.tcIdentificacaoPrestador();
            dest.Prestador.Cnpj = orig.Prestador.CpfCnpj.Item;
            dest.Prestador.InscricaoMunicipal = orig.Prestador.InscricaoMunicipal;
            // The value returned by retornaNumeroNfse must parse as ulong, or FormatException is
            // thrown.
            dest.NumeroNfse = ulong.Parse(Funcoes.FunGenericas.retornaNumeroNfse(orig.Faixa.NumeroNfseInicial));

            return dest;
        }

        /// <summary>
        /// Maps the query-by-number reply into the common range-reply shape. Only the first note is
        /// converted even if the service returns several. An empty message list is reported as E78,
        /// the number does not exist for this provider, and a non-empty list is copied.
        /// </summary>
        public nfsetipos.ConsultarNfseFaixaResposta ConverteConsultarNfseResposta(proxy_curitiba.ConsultarNfseResposta orig) {
            nfsetipos.ConsultarNfseFaixaResposta dest = new nfsetipos.ConsultarNfseFaixaResposta();
            // pode ser que tenha ListaNfse se numero for válido, ou ListaMensagemRetorno caso contrário
            if (orig.ListaNfse != null && orig.ListaNfse.CompNfse != null && orig.ListaNfse.CompNfse.Length > 0)
            {
                // The common list always has length 1 here, whatever the proxy list length.
                dest.Item = new nfsetipos.ConsultarNfseFaixaRespostaListaNfse();
                ((nfsetipos.ConsultarNfseFaixaRespostaListaNfse)dest.Item).CompNfse = new nfsetipos.tcCompNfse[1];
                ((nfsetipos.ConsultarNfseFaixaRespostaListaNfse)dest.Item).CompNfse[0] = new nfsetipos.tcCompNfse();
                ((nfsetipos.ConsultarNfseFaixaRespostaListaNfse)dest.Item).CompNfse[0].Nfse = new nfsetipos.tcNfse();
                ((nfsetipos.ConsultarNfseFaixaRespostaListaNfse)dest.Item).CompNfse[0].Nfse.versao = "2.00";
                ((nfsetipos.ConsultarNfseFaixaRespostaListaNfse)dest.Item).CompNfse[0].Nfse.InfNfse = new nfsetipos.tcInfNfse();
                proxy_curitiba.tcInfNfse onf = orig.ListaNfse.CompNfse[0].Nfse.InfNfse;
                nfsetipos.tcInfNfse dnf = ((nfsetipos.ConsultarNfseFaixaRespostaListaNfse)dest.Item).CompNfse[0].Nfse.InfNfse;
                ConverteNfse(onf, dnf);
            }
            else if (orig.ListaMensagemRetorno != null)
            {
                // Inside this branch the list is non-null, so only a zero-length list reaches the
                // E78 message.
                if (orig.ListaMensagemRetorno == null || orig.ListaMensagemRetorno.Length == 0)
                {
                    dest.Item = new ListaMensagemRetorno();
                    ((nfsetipos.ListaMensagemRetorno)dest.Item).MensagemRetorno = new tcMensagemRetorno[1];
                    ((nfsetipos.ListaMensagemRetorno)dest.Item).MensagemRetorno[0] = new tcMensagemRetorno();
                    ((nfsetipos.ListaMensagemRetorno)dest.Item).MensagemRetorno[0].Codigo = "E78";
                    ((nfsetipos.ListaMensagemRetorno)dest.Item).MensagemRetorno[0].Mensagem = "Número da NFS-e inexistente na base de dados para o prestador de serviço pesquisado.";
                    ((nfsetipos.ListaMensagemRetorno)dest.Item).MensagemRetorno[0].Correcao = "Informe o número correto da NFS-e.";
                }
                else
                {
                    dest.Item = new ListaMensagemRetorno();
                    ConverteListaMensagemRetorno(orig.ListaMensagemRetorno, (nfsetipos.ListaMensagemRetorno)dest.Item);
                }
            }
            return dest;
        }

        /// <summary>
        /// Builds the proxy cancellation request. The number goes through retornaNumeroNfse and
        /// must then parse as ulong, while the cancellation code is sent as text.
        /// </summary>
        public proxy_curitiba.CancelarNfseEnvio ConverteCancelarNfseEnvio(CancelarNfseEnvio orig) {
            proxy_curitiba.CancelarNfseEnvio dest = new proxy_curitiba.CancelarNfseEnvio();
            dest.Pedido = new proxy_curitiba.tcPedidoCancelamento();
            dest.Pedido.InfPedidoCancelamento = new proxy_curitiba.tcInfPedidoCancelamento();
            dest.Pedido.InfPedidoCancelamento.IdentificacaoNfse = new proxy_curitiba.tcIdentificacaoNfse();
            dest.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Cnpj = orig.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item;
            dest.Pedido.InfPedidoCancelamento.IdentificacaoNfse.InscricaoMunicipal = orig.Pedido.InfPedidoCancelamento.IdentificacaoNfse.InscricaoMunicipal;
            dest.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero = ulong.Parse(Funcoes.FunGenericas.retornaNumeroNfse(orig.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero));
            dest.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CodigoMunicipio = orig.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CodigoMunicipio;
            // The numeric code becomes text through ToString, so 1 is sent as "1".
            dest.Pedido.InfPedidoCancelamento.CodigoCancelamento = orig.Pedido.InfPedidoCancelamento.CodigoCancelamento.ToString();
            return dest;
        }

        /// <summary>
        /// Maps the cancellation reply: a confirmation becomes a RetCancelamento holding one
        /// cancellation with version 2.00, and otherwise any messages are copied. A confirmation
        /// also sets gsNumeroNota, which triggers the save in BeltaroCancelarNfse. If both are
        /// null, Item stays null.
        /// </summary>
        public nfsetipos.CancelarNfseResposta ConverteCancelarNfseResposta(proxy_curitiba.CancelarNfseResposta orig) {
            nfsetipos.CancelarNfseResposta dest = new nfsetipos.CancelarNfseResposta();
            // pode ser que tenha RetCancelamento se cancelado, ou ListaMensagemRetorno caso contrário
            if (orig.Cancelamento != null)
            {
                nfsetipos.RetCancelamento rc = new nfsetipos.RetCancelamento();
                rc.NfseCancelamento = new nfsetipos.tcCancelamentoNfse[1];
                rc.NfseCancelamento[0] = new nfsetipos.tcCancelamentoNfse();
                rc.NfseCancelamento[0].versao = "2.00";
                nfsetipos.tcConfirmacaoCancelamento c = new nfsetipos.tcConfirmacaoCancelamento();
                proxy_curitiba.tcConfirmacaoCancelamento o = orig.Cancelamento.Confirmacao;
                c.Pedido = new nfsetipos.tcPedidoCancelamento();
                c.Pedido.InfPedidoCancelamento = new nfsetipos.tcInfPedidoCancelamento();
                try
                {
                    // The text code goes back to sbyte, so "1" gives 1. Text that is non-numeric
                    // or outside −128 to 127 is only logged, and the field keeps its default.
                    c.Pedido.InfPedidoCancelamento.CodigoCancelamento = sbyte.Parse(o.Pedido.InfPedidoCancelamento.CodigoCancelamento);
                }
                catch { Log.WriteLine("ERRO: CodigoCancelamento convesão na Resposta do cancelamento."); }
                // Marked as specified even when the parse failed, so the default value is still
                // written to the XML.
                c.Pedido.InfPedidoCancelamento.CodigoCancelamentoSpecified = true;
                c.Pedido.InfPedidoCancelamento.IdentificacaoNfse = new nfsetipos.tcIdentificacaoNfse();
                c.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj = new nfsetipos.tcCpfCnpj();
                // The provider identification is always tagged as a CNPJ.
                c.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.ItemElementName = ItemChoiceType.Cnpj;
                c.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item = o.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Cnpj;
                c.Pedido.InfPedidoCancelamento.IdentificacaoNfse.InscricaoMunicipal = o.Pedido.InfPedidoCancelamento.IdentificacaoNfse.InscricaoMunicipal;
                c.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CodigoMunicipio = o.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CodigoMunicipio;
                c.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero = "" + o.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero;
                // The raw number, without retornaNumeroNfse, is what is used as the key for saving
                // the cancellation XML.
                gsNumeroNota = "" + o.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero;
                // The confirmation timestamp is copied directly from the service's cancellation
                // time.
                c.DataHora = o.DataHoraCancelamento;
                rc.NfseCancelamento[0].Confirmacao = c;
                dest.Item = rc;
            }
            else if (orig.ListaMensagemRetorno != null)
            {
                // Without a confirmation, the service's messages are carried over and gsNumeroNota
                // is not touched.
                dest.Item = new ListaMensagemRetorno();
                ConverteListaMensagemRetorno(orig.ListaMensagemRetorno, (nfsetipos.ListaMensagemRetorno)dest.Item);
            }
            return dest;
        }

        /// <summary>
        /// Copies each message's code, text and correction into dest, one to one and in order. A
        /// null or empty source leaves dest.MensagemRetorno unassigned, which is why the callers
        /// fill their own E99 or E78 message for the empty case.
        /// </summary>
        private void ConverteListaMensagemRetorno(proxy_curitiba.MensagemRetorno[] orig, nfsetipos.ListaMensagemRetorno dest)
        {
            if (orig == null || orig.Length == 0)
            {
                return;
            }
            // The target array has exactly the source length.
            dest.MensagemRetorno = new nfsetipos.tcMensagemRetorno[orig.Length];
            for (int n = 0; n < orig.Length; n++)
            {
                dest.MensagemRetorno[n] = new nfsetipos.tcMensagemRetorno();
                dest.MensagemRetorno[n].Codigo = orig[n].Codigo;
                dest.MensagemRetorno[n].Mensagem = orig[n].Mensagem;
                dest.MensagemRetorno[n].Correcao = orig[n].Correcao;
            }
        }

        /// <summary>
        /// Fills a common InfNfse from a proxy note and records its number in gsNumeroNota. The
        /// proxy has no separate ISS calculation fields, so the common values are mostly marked
        /// unspecified and the net value is recomputed. Tax nature and regime are mapped back to
        /// the common codes. The provider identification must be present, because it is read before
        /// any null check.
        /// </summary>
        private void ConverteNfse(proxy_curitiba.tcInfNfse nfseOrig, nfsetipos.tcInfNfse nfseDest)
        {
            // CarregaParamNumeroNotaPrefeitura, called with the provider CNPJ, decides the format:
            // when it returns false the number goes through retornaNumeroNfse, and otherwise the
            // service's number is used as plain text.
            if (!Funcoes.FunGenericas.CarregaParamNumeroNotaPrefeitura(nfseOrig.PrestadorServico.IdentificacaoPrestador.Cnpj))
            {
                nfseDest.Numero = Funcoes.FunGenericas.retornaNumeroNfse(nfseOrig.Numero.ToString());
            } else
                nfseDest.Numero = nfseOrig.Numero.ToString();

            // carrega a numeração da nota para salvar o XML da prefeitura
            gsNumeroNota = nfseDest.Numero;
            // Verification code and issue date pass through unchanged.
            nfseDest.CodigoVerificacao = nfseOrig.CodigoVerificacao;
            nfseDest.DataEmissao = nfseOrig.DataEmissao;
            nfseDest.NfseSubstituida = null;
            // A substituted number of 0 is treated as absent and leaves the field null.
            if (nfseOrig.NfseSubstituida != 0)
                nfseDest.NfseSubstituida = nfseOrig.NfseSubstituida.ToString();
            nfseDest.OutrasInformacoes = null;
            if (nfseOrig.Servico != null) {
                if (nfseOrig.Servico.Valores != null) {
                    nfseDest.ValoresNfse = new nfsetipos.tcValoresNfse();
                    nfseDest.ValoresNfse.BaseCalculoSpecified = false;
                    nfseDest.ValoresNfse.AliquotaSpecified = false;
                    nfseDest.ValoresNfse.ValorIssSpecified = false;
                    // Every deduction is subtracted unconditionally, with no Specified checks. For
                    // example, services 1000, retained ISS 50, PIS 6.50, everything else 0: 1000 −
                    // 6.50 − 50 = 943.50.
                    nfseDest.ValoresNfse.ValorLiquidoNfse = nfseOrig.Servico.Valores.ValorServicos - nfseOrig.Servico.Valores.ValorPis - nfseOrig.Servico.Valores.ValorCofins - nfseOrig.Servico.Valores.ValorInss - nfseOrig.Servico.Valores.ValorIr - nfseOrig.Servico.Valores.ValorCsll - nfseOrig.Servico.Valores.ValorIssRetido - nfseOrig.Servico.Valores.OutrasRetencoes - nfseOrig.Servico.Valores.DescontoIncondicionado - nfseOrig.Servico.Valores.DescontoCondicionado;
                }
            }
            nfseDest.ValorCreditoSpecified = false;
            if (nfseOrig.PrestadorServico != null) {
                if (nfseOrig.PrestadorServico.Endereco != null) {
                    nfseDest.EnderecoPrestadorServico = new nfsetipos.tcEndereco();
                    nfseDest.EnderecoPrestadorServico.Endereco = nfseOrig.PrestadorServico.Endereco.Endereco;
                    nfseDest.EnderecoPrestadorServico.Numero = nfseOrig.PrestadorServico.Endereco.Numero;
                    nfseDest.EnderecoPrestadorServico.Complemento = nfseOrig.PrestadorServico.Endereco.Complemento;
                    nfseDest.EnderecoPrestadorServico.Bairro = nfseOrig.PrestadorServico.Endereco.Bairro;
                    nfseDest.EnderecoPrestadorServico.CodigoMunicipio = nfseOrig.PrestadorServico.Endereco.CodigoMunicipio;
                    nfseDest.EnderecoPrestadorServico.Uf = nfseOrig.PrestadorServico.Endereco.Uf;
                    nfseDest.EnderecoPrestadorServico.CodigoPaisSpecified = false;
                    // The postal code is left-padded with zeros to 8 characters, so "1234567"
                    // becomes "01234567"; a null Cep throws here.
                    nfseDest.EnderecoPrestadorServico.Cep = nfseOrig.PrestadorServico.Endereco.Cep.PadLeft(8, '0');
                }
            }
            // The generating body is taken from the note when present, and otherwise from the
            // provider's address.
            if (nfseOrig.OrgaoGerador != null)
            {
                nfseDest.OrgaoGerador = new nfsetipos.tcIdentificacaoOrgaoGerador();
                nfseDest.OrgaoGerador.CodigoMunicipio = nfseOrig.OrgaoGerador.CodigoMunicipio;
                nfseDest.OrgaoGerador.Uf = nfseOrig.OrgaoGerador.Uf;
            }
            else
            {
                // When neither source exists, an empty OrgaoGerador is still emitted.
                nfseDest.OrgaoGerador = new nfsetipos.tcIdentificacaoOrgaoGerador();
                if (nfseOrig.PrestadorServico != null)
                {
                    if (nfseOrig.PrestadorServico.Endereco != null)
                    {
                        nfseDest.OrgaoGerador.CodigoMunicipio = nfseOrig.PrestadorServico.Endereco.CodigoMunicipio;
                        nfseDest.OrgaoGerador.Uf = nfseOrig.PrestadorServico.Endereco.Uf;
                    }
                }
            }
            // The service declaration is rebuilt from the note's own fields, since the proxy note
            // has no nested declaration.
            nfseDest.DeclaracaoPrestacaoServico = new nfsetipos.tcDeclaracaoPrestacaoServico();
            nfseDest.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico = new nfsetipos.tcInfDeclaracaoPrestacaoServico();
            nfsetipos.tcInfDeclaracaoPrestacaoServico infOut = nfseDest.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico;
            infOut.Rps = new nfsetipos.tcInfRps();
            if (nfseOrig.IdentificacaoRps != null)
            {
                infOut.Rps.IdentificacaoRps = new nfsetipos.tcIdentificacaoRps();
                // RPS identification is copied only when present; Tipo must fit in an sbyte.
                infOut.Rps.IdentificacaoRps.Numero = nfseOrig.IdentificacaoRps.Numero.ToString();
                infOut.Rps.IdentificacaoRps.Serie = nfseOrig.IdentificacaoRps.Serie;
                infOut.Rps.IdentificacaoRps.Tipo = Convert.ToSByte(nfseOrig.IdentificacaoRps.Tipo);
            }
            infOut.Rps.DataEmissao = nfseOrig.DataEmissaoRps;
            // Status is always reported as 1, regardless of the source note.
            infOut.Rps.Status = 1;
            infOut.Rps.RpsSubstituido = null;
            // periodo de aparição do fato gerador
            infOut.Competencia = nfseOrig.Competencia;
            // From here on nfseOrig.Servico is dereferenced unconditionally, so a note without
            // Servico throws NullReferenceException.
            infOut.Servico = new nfsetipos.tcDadosServico();
            proxy_curitiba.tcDadosServico dso = nfseOrig.Servico;
            nfsetipos.tcDadosServico ds = infOut.Servico;
            if (dso.Valores != null)
            {
                infOut.Servico.Valores = new nfsetipos.tcValoresDeclaracaoServico();
                proxy_curitiba.tcValores vo = dso.Valores;
                nfsetipos.tcValoresDeclaracaoServico vd = ds.Valores;
                // Valor dos serviços prestados, antes das deduções
                vd.ValorServicos = vo.ValorServicos;
                // With every Specified flag false, XmlSerializer writes only ValorServicos in this
                // value block.
                vd.ValorDeducoesSpecified = false;
                vd.ValorPisSpecified = false;
                vd.ValorCofinsSpecified = false;
                vd.ValorInssSpecified = false;
                vd.ValorIrSpecified = false;
                vd.ValorCsllSpecified = false;
                vd.OutrasRetencoesSpecified = false;
                vd.ValorIssSpecified = false;
                vd.AliquotaSpecified = false;
                vd.DescontoIncondicionadoSpecified = false;
                vd.DescontoCondicionadoSpecified = false;
                // 1 = sim; 2 = não
                ds.IssRetido = Convert.ToSByte(dso.Valores.IssRetido);
            }
            // Service codes and description pass through, and the country code is fixed for every
            // note.
            ds.ResponsavelRetencaoSpecified = false;
            ds.ItemListaServico = dso.ItemListaServico;
            ds.CodigoCnae = dso.CodigoCnae;
            ds.CodigoTributacaoMunicipio = dso.CodigoTributacaoMunicipio;
            ds.Discriminacao = dso.Discriminacao;
            ds.CodigoMunicipio = dso.CodigoMunicipio;
            ds.CodigoPais = "1058";
            switch (nfseOrig.NaturezaOperacao)
            {
                // NaturezaOperacao 1 and 2 map to ExigibilidadeISS 1, 3 to 3, 4 to 5, 5 to 6 and 6
                // to 7. This does not invert the mapping used when sending: a lot sent with
                // ExigibilidadeISS 4 comes back as 1, and 2 comes back as 3. Any other value
                // leaves ExigibilidadeISS at its default.
                case 1:
                case 2:
                    ds.ExigibilidadeISS = 1;
                    break;
                case 3:
                    ds.ExigibilidadeISS = 3;
                    break;
                case 4:
                    ds.ExigibilidadeISS = 5;
                    break;
                case 5:
                    ds.ExigibilidadeISS = 6;
                    break;
                case 6:
                    ds.ExigibilidadeISS = 7;
                    break;
            }
            // Incidence municipality and process number are not carried over from the proxy note.
            ds.MunicipioIncidenciaSpecified = false;
            ds.NumeroProcesso = null;
            // The provider identification is always tagged as a CNPJ.
            if (nfseOrig.PrestadorServico != null) {
                infOut.Prestador = new nfsetipos.tcIdentificacaoPrestador();
                infOut.Prestador.CpfCnpj = new nfsetipos.tcCpfCnpj();
                infOut.Prestador.CpfCnpj.ItemElementName = ItemChoiceType.Cnpj;
                infOut.Prestador.CpfCnpj.Item = nfseOrig.PrestadorServico.IdentificacaoPrestador.Cnpj;
                infOut.Prestador.InscricaoMunicipal = nfseOrig.PrestadorServico.IdentificacaoPrestador.InscricaoMunicipal;
            }
            if (nfseOrig.TomadorServico != null) {
                if (nfseOrig.TomadorServico.IdentificacaoTomador != null) {
                    if (nfseOrig.TomadorServico.IdentificacaoTomador.CpfCnpj != null) {
                        // A Tomador is written only when a CNPJ or a CPF is present; a customer
                        // without either is dropped entirely, address and contact included.
                        if (nfseOrig.TomadorServico.IdentificacaoTomador.CpfCnpj.Cnpj != null || nfseOrig.TomadorServico.IdentificacaoTomador.CpfCnpj.Cpf != null) {
                            infOut.Tomador = new nfsetipos.tcDadosTomador();
                            infOut.Tomador.IdentificacaoTomador = new nfsetipos.tcIdentificacaoTomador();
                            infOut.Tomador.IdentificacaoTomador.CpfCnpj = new nfsetipos.tcCpfCnpj();
                            // When both numbers are present, the CNPJ wins.
                            if (nfseOrig.TomadorServico.IdentificacaoTomador.CpfCnpj.Cnpj != null) {
                                infOut.Tomador.IdentificacaoTomador.CpfCnpj.ItemElementName = ItemChoiceType.Cnpj;
                                infOut.Tomador.IdentificacaoTomador.CpfCnpj.Item = nfseOrig.TomadorServico.IdentificacaoTomador.CpfCnpj.Cnpj;
                            }
                            else if (nfseOrig.TomadorServico.IdentificacaoTomador.CpfCnpj.Cpf != null) {
                                infOut.Tomador.IdentificacaoTomador.CpfCnpj.ItemElementName = ItemChoiceType.Cpf;
                                infOut.Tomador.IdentificacaoTomador.CpfCnpj.Item = nfseOrig.TomadorServico.IdentificacaoTomador.CpfCnpj.Cpf;
                            }
                            // The municipal registration is copied only when non-null.
                            if (nfseOrig.TomadorServico.IdentificacaoTomador.InscricaoMunicipal != null) infOut.Tomador.IdentificacaoTomador.InscricaoMunicipal = nfseOrig.TomadorServico.IdentificacaoTomador.InscricaoMunicipal;
                            infOut.Tomador.RazaoSocial = nfseOrig.TomadorServico.RazaoSocial;
                            if (nfseOrig.TomadorServico.Endereco != null) {
                                infOut.Tomador.Endereco = new nfsetipos.tcEndereco();
                                infOut.Tomador.Endereco.Endereco = nfseOrig.TomadorServico.Endereco.Endereco;
                                infOut.Tomador.Endereco.Numero = nfseOrig.TomadorServico.Endereco.Numero;
                                infOut.Tomador.Endereco.Complemento = nfseOrig.TomadorServico.Endereco.Complemento;
                                infOut.Tomador.Endereco.Bairro = nfseOrig.TomadorServico.Endereco.Bairro;
                                infOut.Tomador.Endereco.CodigoMunicipio = nfseOrig.TomadorServico.Endereco.CodigoMunicipio;
                                infOut.Tomador.Endereco.Uf = nfseOrig.TomadorServico.Endereco.Uf;
                                infOut.Tomador.Endereco.CodigoPaisSpecified = false;
                                // Same zero-padding rule as the provider's postal code; a null Cep
                                // throws here.
                                infOut.Tomador.Endereco.Cep = nfseOrig.TomadorServico.Endereco.Cep.PadLeft(8, '0');
                            }
                            if (nfseOrig.TomadorServico.Contato != null) {
                                infOut.Tomador.Contato = new nfsetipos.tcContato();
                                infOut.Tomador.Contato.Email = nfseOrig.TomadorServico.Contato.Email;
                                infOut.Tomador.Contato.Telefone = nfseOrig.TomadorServico.Contato.Telefone;
                            }
                        }
                    }
                }
            }
            // The intermediary is copied when present, and its CpfCnpj must be non-null.
            if (nfseOrig.IntermediarioServico != null)
            {
                infOut.Intermediario = new nfsetipos.tcDadosIntermediario();
                infOut.Intermediario.IdentificacaoIntermediario = new nfsetipos.tcIdentificacaoIntermediario();
                infOut.Intermediario.IdentificacaoIntermediario.CpfCnpj = new nfsetipos.tcCpfCnpj();
                // CNPJ takes precedence; otherwise the element is tagged CPF even if the CPF is
                // null.
                if (nfseOrig.IntermediarioServico.CpfCnpj.Cnpj != null)
                {
                    infOut.Intermediario.IdentificacaoIntermediario.CpfCnpj.ItemElementName = ItemChoiceType.Cnpj;
                    infOut.Intermediario.IdentificacaoIntermediario.CpfCnpj.Item = nfseOrig.IntermediarioServico.CpfCnpj.Cnpj;
                }
                else
                {
                    infOut.Intermediario.IdentificacaoIntermediario.CpfCnpj.ItemElementName = ItemChoiceType.Cpf;
                    infOut.Intermediario.IdentificacaoIntermediario.CpfCnpj.Item = nfseOrig.IntermediarioServico.CpfCnpj.Cpf;
                }
                infOut.Intermediario.IdentificacaoIntermediario.InscricaoMunicipal = nfseOrig.IntermediarioServico.InscricaoMunicipal;
                infOut.Intermediario.RazaoSocial = nfseOrig.IntermediarioServico.RazaoSocial;
            }
            infOut.ConstrucaoCivil = null;
            infOut.RegimeEspecialTributacaoSpecified = false;
            // A regime of 0 or less leaves RegimeEspecialTributacao unspecified, so it is omitted
            // from the XML.
            if (nfseOrig.RegimeEspecialTributacao > 0)
            {
                infOut.RegimeEspecialTributacaoSpecified = true;
                infOut.RegimeEspecialTributacao = Convert.ToSByte(nfseOrig.RegimeEspecialTributacao);
            }
            // Both flags are converted to sbyte as they are; values outside −128 to 127 throw
            // OverflowException.
            infOut.OptanteSimplesNacional = Convert.ToSByte(nfseOrig.OptanteSimplesNacional);
            infOut.IncentivoFiscal = Convert.ToSByte(nfseOrig.IncentivadorCultural);
        }
	}
}

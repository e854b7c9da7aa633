// Stand-in of the host's common library (namespace nfsecomum of the NFS-e issuing system, which can't be had
// here): the envelopes in which the host hands its ABRASF 2.0 requests to a plug-in, and the services that the
// host offers its plug-ins (log, XML signature, saving the city's XML). Only what plugin_curitiba calls.
namespace nfsecomum {
    using System;
    using System.IO;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Cryptography.Xml;
    using System.Xml;
    using nfsetipos;

    public class BeltaroEnviarLoteRpsEnvio { public EnviarLoteRpsEnvio EnviarLoteRpsEnvio; }

    public class BeltaroConsultarLoteRpsEnvio { public ConsultarLoteRpsEnvio ConsultarLoteRpsEnvio; }

    public class BeltaroConsultarNfseRpsEnvio { public ConsultarNfseRpsEnvio ConsultarNfseRpsEnvio; }

    public class BeltaroConsultarNfseEnvio { public ConsultarNfseFaixaEnvio ConsultarNfseFaixaEnvio; }

    public class BeltaroCancelarNfseEnvio { public CancelarNfseEnvio CancelarNfseEnvio; }

    public static class Log {
        public static void WriteLine(string linha) {
            Console.Error.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + linha);
        }
    }

    public static class AssinadorXml {
        // Signs each element named tag with an enveloped XML-DSig signature, placed right after the element.
        // The two further arguments are the host's options that plug-ins pass as null.
        public static void AssinaXML(X509Certificate2 certificado, string tag, string opcao1, string opcao2, ref XmlDocument doc) {
            XmlNodeList lista = doc.GetElementsByTagName(tag);
            XmlElement[] elementos = new XmlElement[lista.Count];
            for (int n = 0; n < lista.Count; n++) elementos[n] = (XmlElement)lista[n];
            foreach (XmlElement elemento in elementos) {
                SignedXml signedXml = new SignedXml(doc);
                signedXml.SigningKey = certificado.PrivateKey;
                string id = elemento.GetAttribute("Id");
                Reference reference = new Reference(id == "" ? "" : "#" + id);
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                reference.AddTransform(new XmlDsigC14NTransform());
                signedXml.AddReference(reference);
                KeyInfo keyInfo = new KeyInfo();
                keyInfo.AddClause(new KeyInfoX509Data(certificado));
                signedXml.KeyInfo = keyInfo;
                signedXml.ComputeSignature();
                elemento.ParentNode.InsertAfter(doc.ImportNode(signedXml.GetXml(), true), elemento);
            }
        }
    }

    public static class GravaXmlPrefeitura {
        public static void GravaXmlPrefeituraConsulta(string cnpj, string numero, string xml) {
            Grava("consulta", cnpj, numero, xml);
        }

        public static void GravaXmlPrefeituraCancelamento(string cnpj, string numero, string xml) {
            Grava("cancelamento", cnpj, numero, xml);
        }

        private static void Grava(string pasta, string cnpj, string numero, string xml) {
            string dir = Path.Combine("XmlPrefeitura", pasta);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, cnpj + "_" + numero + ".xml"), xml);
        }
    }
}

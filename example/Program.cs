// The example host: plays the NFS-e issuing system's part and no more. It reads an ABRASF 2.0 request with the
// host's types, wraps it in its Beltaro envelope, calls plugin_curitiba through IPluginSolucao and prints the answer.
// Usage: mono example.exe OPERATION REQUEST.xml URL [CERT.pfx PASSWORD]   (Versao and RetornaURLs take no more)
namespace example {
    using System;
    using System.IO;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml.Serialization;
    using nfsecomum;
    using nfsetipos;
    using plugins;

    public static class Program {
        public static int Main(string[] args) {
            // The plugin is held only through IPluginSolucao, so this host calls nothing beyond
            // that interface.
            IPluginSolucao plugin = new plugin_curitiba();
            // Both strings start empty and go to the plugin by ref; whatever the plugin writes
            // into resposta is what gets printed at the end.
            string resposta = "", homologacao = "";
            // Versao and RetornaURLs are matched on the first argument alone, so any extra
            // arguments after them are ignored.
            if (args.Length > 0 && args[0] == "Versao") {
                plugin.Versao(ref resposta);
            } else if (args.Length > 0 && args[0] == "RetornaURLs") {
                plugin.RetornaURLs(ref resposta, ref homologacao);
                // The production URL comes back in resposta and the homologation URL in
                // homologacao; they are merged into one two-line answer.
                resposta = "producao:    " + resposta + "\nhomologacao: " + homologacao;
            } else if (args.Length == 3 || args.Length == 5) {
                // With 5 arguments the PFX at args[3] is opened with the password in args[4];
                // otherwise the plugin receives a null certificate.
                X509Certificate2 certificado = args.Length == 5 ? new X509Certificate2(args[3], args[4]) : null;
                switch (args[0]) {
                    case "EnviarLoteRps":
                        plugin.BeltaroEnviarLoteRps(new BeltaroEnviarLoteRpsEnvio { EnviarLoteRpsEnvio = Le<EnviarLoteRpsEnvio>(args[1]) }, args[2], certificado, ref resposta);
                        break;
                    case "EnviarLoteRpsSincrono":
                        // Only the synchronous send takes two extra integer arguments, fixed here
                        // at 5 and 1000.
                        plugin.BeltaroEnviarLoteRpsSincrono(new BeltaroEnviarLoteRpsEnvio { EnviarLoteRpsEnvio = Le<EnviarLoteRpsEnvio>(args[1]) }, args[2], certificado, 5, 1000, ref resposta);
                        break;
                    case "ConsultarLoteRps":
                        plugin.BeltaroConsultarLoteRps(new BeltaroConsultarLoteRpsEnvio { ConsultarLoteRpsEnvio = Le<ConsultarLoteRpsEnvio>(args[1]) }, args[2], certificado, ref resposta);
                        break;
                    case "ConsultarNfseRps":
                        plugin.BeltaroConsultarNfseRps(new BeltaroConsultarNfseRpsEnvio { ConsultarNfseRpsEnvio = Le<ConsultarNfseRpsEnvio>(args[1]) }, args[2], certificado, ref resposta);
                        break;
                    case "ConsultarNfse":
                        // This envelope's field takes a ConsultarNfseFaixaEnvio, so the request
                        // file must hold that root element.
                        plugin.BeltaroConsultarNfse(new BeltaroConsultarNfseEnvio { ConsultarNfseFaixaEnvio = Le<ConsultarNfseFaixaEnvio>(args[1]) }, args[2], certificado, ref resposta);
                        break;
                    case "CancelarNfse":
                        plugin.BeltaroCancelarNfse(new BeltaroCancelarNfseEnvio { CancelarNfseEnvio = Le<CancelarNfseEnvio>(args[1]) }, args[2], certificado, ref resposta);
                        break;
                    default:
                        return Uso();
                }
            } else {
                return Uso();
            }
            // This is reached only after a plugin call, so the exit code is 0 whatever the answer
            // says.
            Console.WriteLine(resposta);
            return 0;
        }

        /// <summary>
        /// The XML root must match T's serializer mapping, or Deserialize throws; the using block
        /// closes the file either way.
        /// </summary>
        private static T Le<T>(string arquivo) {
            using (Stream stream = File.OpenRead(arquivo)) {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        /// <summary>
        /// Writes to stderr so standard output stays empty, and returns 2 as the process exit code.
        /// </summary>
        private static int Uso() {
            Console.Error.WriteLine("usage: mono example.exe Versao | RetornaURLs | OPERATION REQUEST.xml URL [CERT.pfx PASSWORD]\n" +
                "OPERATION: EnviarLoteRps EnviarLoteRpsSincrono ConsultarLoteRps ConsultarNfseRps ConsultarNfse CancelarNfse");
            return 2;
        }
    }
}

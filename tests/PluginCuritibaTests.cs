namespace tests {
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Xml.Serialization;
    using nfsecomum;
    using nfsetipos;
    using plugins;
    using Xunit;

    public class PluginCuritibaTests {
        private readonly IPluginSolucao plugin = new plugin_curitiba();

        private static int PortaLivre() {
            TcpListener livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            return porta;
        }

        private static T Le<T>(string arquivo) {
            using (Stream stream = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, arquivo))) {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        private static T Resposta<T>(string xml) {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }

        [Fact]
        public void EnviarLoteRpsSemServicoRespondeE99() {
            string resposta = "";
            plugin.BeltaroEnviarLoteRps(new BeltaroEnviarLoteRpsEnvio { EnviarLoteRpsEnvio = Le<EnviarLoteRpsEnvio>("enviar_lote.xml") }, "http://127.0.0.1:" + PortaLivre() + "/nfsews.asmx", null, ref resposta);
            EnviarLoteRpsResposta lida = Resposta<EnviarLoteRpsResposta>(resposta);
            Assert.Equal("E99", ((ListaMensagemRetorno)lida.Items[0]).MensagemRetorno[0].Codigo);
        }
    }
}

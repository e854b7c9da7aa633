// Stand-in of the host's generic functions (namespace Funcoes of the NFS-e issuing system, which can't be had
// here): the two that plugin_curitiba calls.
namespace Funcoes {
    using System;
    using System.Configuration;

    public static class FunGenericas {
        // The city's NFS-e number from the host's: a 15-digit ABRASF number (year, then sequence) gives its
        // sequence, any other its value, both without leading zeros.
        public static string retornaNumeroNfse(string numero) {
            if (numero.Length == 15) numero = numero.Substring(4);
            return ulong.Parse(numero).ToString();
        }

        // Whether the host keeps the city's NFS-e number as it is for this CNPJ: the appSettings key
        // NumeroNotaPrefeitura lists those CNPJs, separated by commas.
        public static bool CarregaParamNumeroNotaPrefeitura(string cnpj) {
            string lista = ConfigurationManager.AppSettings["NumeroNotaPrefeitura"];
            return lista != null && Array.IndexOf(lista.Split(','), cnpj) >= 0;
        }
    }
}

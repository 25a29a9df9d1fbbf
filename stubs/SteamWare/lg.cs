// Stand-in for the SteamWare logger (the maker's own library, not served by any registry):
// only the members that MedAP_data calls. Each message goes to standard error as one line.
using System;

namespace SteamWare.logger
{
    /// <summary>
    /// tipo di messaggio da registrare
    /// </summary>
    public enum tipoLog
    {
        Errore
    }

    /// <summary>
    /// logger minimo: scrive data, tipo e messaggio su standard error
    /// </summary>
    public static class lg
    {
        public static void scriviLog(string messaggio, tipoLog tipo)
        {
            string riga = (messaggio ?? "").Replace("\r", "").Replace("\n", " | ");
            Console.Error.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{tipo}] {riga}");
        }
    }
}

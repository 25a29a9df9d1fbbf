using System;
using System.Linq;
using MedAP_data;
using Xunit;

// MedAPModel shares one static context: the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Dati di prova, fatti con le chiamate di MedAPModel; ogni test usa un proprio tag.
/// </summary>
static class Dati
{
    static int num;

    public static string Tag()
    {
        return Guid.NewGuid().ToString("N").Substring(0, 10).ToUpper();
    }

    public static Clienti Cliente(string ragSoc, string via = "via", string localita = "loc", string provincia = "pr", string nato = "nato")
    {
        var c = new Clienti { RagSoc = ragSoc, C_Fisc = "cf", Via = via, Località = localita, Provincia = provincia, POBirth = nato, DOBirth = new DateTime(1980, 1, 2) };
        MedAPModel.ClientiInsert(c);
        return c;
    }

    public static VAT Aliquota(double iva, string descrizione = "prova", bool enabled = true)
    {
        var v = new VAT { iva = iva, descrizione = descrizione, enabled = enabled };
        MedAPModel.VatInsert(v);
        return v;
    }

    /// <summary>
    /// documento del cliente con una riga per prezzo (qta 1), all'aliquota data
    /// </summary>
    public static Documenti Documento(Clienti c, string tipo, DateTime emesso, VAT v, params decimal[] prezzi)
    {
        MedAPModel.DocumentiInsert(new Documenti { anno = emesso.Year, num = ++num, idxCli = c.idxCli, tipo = tipo, emesso = emesso });
        int idxDoc = MedAPModel.DocumentiFilt(c.idxCli, 0, 1000).Max(d => d.idxDoc);
        foreach (decimal prezzo in prezzi)
            MedAPModel.RigheDocInsert(new RigheDoc { idxDoc = idxDoc, Descrizione = "riga " + prezzo, um = "n", prezzoUm = prezzo, qta = 1, c_iva = v.C_iva });
        return MedAPModel.DocumentoSel(idxDoc);
    }
}

/*
 * Tests the daily and monthly document summaries and the key/value lookup list against rows
 * created through the Dati helpers. The summaries are checked both with explicit ranges and with
 * their defaults.
 */
using System;
using System.Linq;
using MedAP_data;
using Xunit;

public class ResocontiTests
{
    [Fact]
    public void ResocontiSumIssuedDocumentsButNotOrdersAndTemplates()
    {
        // Random.Shared.Next(900) yields 0 to 899, so the year falls between 1000 and 1899.
        int anno = 1000 + Random.Shared.Next(900);
        var c = Dati.Cliente(Dati.Tag());
        var v = Dati.Aliquota(10);
        var d = Dati.Documento(c, "F", new DateTime(anno, 3, 5), v, 100m);
        Dati.Documento(c, "F", new DateTime(anno, 3, 5), v, 50m);
        Dati.Documento(c, "F", new DateTime(anno, 3, 31), v, 10m);
        // Types "O" and "T" carry large amounts that must not show up in any total below.
        Dati.Documento(c, "O", new DateTime(anno, 3, 5), v, 1000m);
        Dati.Documento(c, "T", new DateTime(anno, 3, 5), v, 1000m);
        Dati.Documento(c, "F", new DateTime(anno, 4, 1), v, 7m);

        // Day 5 sums 100 and 50 for a net of 150, plus 10% VAT for 165. Day 31 gives 10 and 11.
        // The April document is outside March.
        Assert.Equal(new[] { (5, 2, 150m, 165m), (31, 1, 10m, 11m) },
            MedAPModel.ResocontoGiornalieroMonth(anno, 3).Select(g => (g.giorno.Day, g.numDoc.Value, g.totNetto.Value, g.totImporto.Value)));
        // March holds documents on days 5 and 31, yet this range is expected to yield a single
        // row.
        Assert.Single(MedAPModel.ResocontoGiornaliero(new DateTime(anno, 3, 1), new DateTime(anno, 3, 31)));
        // March has three "F" documents: net 160, VAT 16. April has one: net 7, VAT 0.70.
        Assert.Equal(new[] { (3, 3, 160m, 16m), (4, 1, 7m, 0.70m) },
            MedAPModel.ResocontoMensile(new DateTime(anno, 1, 1), new DateTime(anno + 1, 1, 1)).Select(m => (m.mese, m.numDoc.Value, m.totNetto.Value, m.totIva.Value)));

        // asked again after a change, in the same context, a summary shows the new totals
        MedAPModel.RigheDocInsert(new RigheDoc { idxDoc = d.idxDoc, Descrizione = "in più", um = "n", prezzoUm = 1m, qta = 1, c_iva = v.C_iva });
        // The new row adds 1 × 1 to document d, so March becomes 161 and day 5 becomes 151.
        Assert.Equal(161m, MedAPModel.ResocontoMensile(new DateTime(anno, 1, 1), new DateTime(anno + 1, 1, 1)).First().totNetto);
        Assert.Equal(151m, MedAPModel.ResocontoGiornalieroMonth(anno, 3).First().totNetto);
    }

    [Fact]
    public void ResocontiWithoutRangeStartAtTheEndOfLastMonthOrOnFirstJanuary()
    {
        DateTime oggi = DateTime.Today;
        // Subtracting the day of the month lands on the previous month's last day; for example, 10
        // March becomes the last day of February.
        DateTime fineMesePrecedente = oggi.AddDays(-oggi.Day);
        DateTime capodanno = new DateTime(oggi.Year, 1, 1);
        var c = Dati.Cliente(Dati.Tag());
        var v = Dati.Aliquota(22);
        foreach (var giorno in new[] { fineMesePrecedente, fineMesePrecedente.AddDays(-1), capodanno, capodanno.AddDays(-1) })
            Dati.Documento(c, "F", giorno, v, 1m);

        var giorni = MedAPModel.ResocontoGiornaliero().ToList();
        Assert.Equal(fineMesePrecedente, giorni.First().giorno);
        var mesi = MedAPModel.ResocontoMensile().ToList();
        Assert.Equal((fineMesePrecedente.Year, fineMesePrecedente.Month, giorni.First().numDoc), (mesi[0].anno, mesi[0].mese, mesi[0].numDoc));
        // Passing default for both bounds starts from 1 January of this year, so the December
        // document is left out.
        var anno = MedAPModel.ResocontoMensile(default, default).ToList();
        Assert.Equal((oggi.Year, 1), (anno[0].anno, anno[0].mese));
        Assert.All(anno, m => Assert.Equal(oggi.Year, m.anno));
    }

    [Fact]
    public void ElencoKVPGivesTheDocumentTypesInEachLanguage()
    {
        Assert.Equal(new[] { ("F", "Invoice"), ("O", "Order"), ("T", "Template") },
            MedAPModel.ElencoKVP("Documenti", "tipo", "EN").Select(k => (k.strKey, k.strVal)));
        var tutti = MedAPModel.ElencoKVP().Select(k => (k.strKey, k.strVal)).ToList();
        Assert.Contains(("F", "Fattura"), tutti);
        Assert.Contains(("F", "Invoice"), tutti);
        // Asking with empty field and language strings returns nothing.
        Assert.Empty(MedAPModel.ElencoKVP("Clienti", "", ""));
    }
}

/*
 * Checks the document and row calls of MedAPModel and the document stored procedures of
 * MAPEntities. It also checks the totals derived from rows: netto from price, quantity and
 * discount, VAT at each row's rate, and importo as their sum. Each test makes its own clients,
 * rates and documents through Dati. Dati inserts a document, takes the client's highest document
 * key and adds one row per price. Most documents fall on the fixed day giorno, so quarter, month
 * and day give known answers.
 */
using System;
using System.Linq;
using MedAP_data;
using Xunit;

public class DocumentiTests
{
    /// <summary>
    /// 17 May 2024: month 5, second quarter.
    /// </summary>
    static readonly DateTime giorno = new DateTime(2024, 5, 17);

    [Fact]
    public void DocumentoCarriesClientDataAndTotalsOfItsRows()
    {
        string tag = Dati.Tag();
        var c = Dati.Cliente("rossi " + tag, via: "via Po 1", localita: "Torino");
        var d = Dati.Documento(c, "F", giorno, Dati.Aliquota(22), 100m, 50.5m);

        // The document reads the client's name, street and locality upper-cased; Trim is 2 because
        // May falls in months 4 to 6.
        Assert.Equal(("ROSSI " + tag, "VIA PO 1", "TORINO", 2, 5), (d.RagSoc, d.indirizzo, d.localita, d.Trim, d.Mese));
        // Netto 100 + 50.5 = 150.50; 22% of that is 33.11; importo 150.50 + 33.11 = 183.61.
        Assert.Equal((150.50m, 33.11m, 183.61m), (d.netto, d.iva, d.importo));
        var vuoto = Dati.Documento(c, "F", giorno, Dati.Aliquota(22));
        // A document without rows gives zero totals, not null.
        Assert.Equal((0m, 0m, 0m), (vuoto.netto, vuoto.iva, vuoto.importo));
        Assert.Null(MedAPModel.DocumentoSel(-1));
    }

    [Fact]
    public void DocumentiSearchCountFiltAndGiorno()
    {
        string tag = Dati.Tag();
        var c = Dati.Cliente("b " + tag);
        var v = Dati.Aliquota(22);
        var primo = Dati.Documento(c, "F", giorno, v);
        var secondo = Dati.Documento(c, "F", giorno.AddDays(1), v);
        // A second client whose name sorts first, so the search order by client name can be
        // checked.
        Dati.Documento(Dati.Cliente("a " + tag), "F", giorno, v);

        // The lower-case search matches the upper-cased names; documents come ordered by client
        // name, A before both B documents.
        Assert.Equal(new[] { "A " + tag, "B " + tag, "B " + tag }, MedAPModel.Documenti(tag.ToLower(), 0, 10).Select(d => d.RagSoc));
        Assert.Equal(3, MedAPModel.DocumentiCount(tag, 0, 1));
        // For one client the later document comes first.
        Assert.Equal(new[] { secondo.idxDoc, primo.idxDoc }, MedAPModel.DocumentiFilt(c.idxCli, 0, 10).Select(d => d.idxDoc));
        Assert.Equal(2, MedAPModel.DocumentiFiltCount(c.idxCli, 0, 1));
        // Client 0 in the filtered count means every client, so it equals the count for an empty
        // search.
        Assert.Equal(MedAPModel.DocumentiCount("", 0, 1), MedAPModel.DocumentiFiltCount(0, 0, 1));
        Assert.InRange(MedAPModel.Documenti().Count(), 3, 10);
        // DocumentiGiorno keeps only documents issued on the given day, so the second document
        // appears for its own day and not for the day before.
        Assert.Contains(MedAPModel.DocumentiGiorno(giorno.AddDays(1)), d => d.idxDoc == secondo.idxDoc);
        Assert.DoesNotContain(MedAPModel.DocumentiGiorno(giorno), d => d.idxDoc == secondo.idxDoc);
    }

    [Fact]
    public void DocumentiUpdateWritesTheArgumentAndATrackedChange()
    {
        var c = Dati.Cliente(Dati.Tag());
        var d = Dati.Documento(c, "F", giorno, Dati.Aliquota(22), 10m);

        // Trim becomes 1 because February falls in months 1 to 3.
        MedAPModel.DocumentiUpdate(new Documenti { idxDoc = d.idxDoc, anno = 2023, num = 77, idxCli = c.idxCli, tipo = "O", emesso = new DateTime(2023, 2, 3), ritenuta = 20 });
        var letto = MedAPModel.DocumentoSel(d.idxDoc);
        Assert.Equal((2023, 77, "O", new DateTime(2023, 2, 3), 20.0, 1), (letto.anno, letto.num, letto.tipo, letto.emesso, letto.ritenuta, letto.Trim));

        // This time the loaded object itself is changed and passed back.
        letto.Descrizione = "cambiata";
        letto.num = 78;
        MedAPModel.DocumentiUpdate(letto);
        MedAPModel.RefreshAll();
        letto = MedAPModel.DocumentoSel(d.idxDoc);
        // The rows were not touched, so netto stays at 10 after both updates.
        Assert.Equal(("cambiata", 78, 10m), (letto.Descrizione, letto.num, letto.netto));
    }

    [Fact]
    public void DocumentiDeleteRemovesDocumentAndRows()
    {
        var c = Dati.Cliente(Dati.Tag());
        var v = Dati.Aliquota(22);
        var uno = Dati.Documento(c, "F", giorno, v, 10m);
        var due = Dati.Documento(c, "F", giorno, v, 20m);

        MedAPModel.DocumentiDelete(uno);
        // One overload takes the document object and the other its key.
        MedAPModel.DocumentiDelete(due.idxDoc);

        Assert.Null(MedAPModel.DocumentoSel(uno.idxDoc));
        Assert.Null(MedAPModel.DocumentoSel(due.idxDoc));
        // Deleting a document also removes its rows.
        Assert.Equal(0, MedAPModel.RigheDocCount(uno.idxDoc) + MedAPModel.RigheDocCount(due.idxDoc));
    }

    [Fact]
    public void DocumentiClonaCopiesRowsNumberedNextInItsYear()
    {
        var c = Dati.Cliente(Dati.Tag());
        // Issued in 1999, so the copy is numbered among that year's documents.
        var d = Dati.Documento(c, "F", new DateTime(1999, 3, 1), Dati.Aliquota(22), 10m, 20m);

        MedAPModel.DocumentiClona(d.idxDoc);

        // The first page of this client's documents holds only the newest one, which is the copy.
        var copia = MedAPModel.DocumentiFilt(c.idxCli, 0, 1).Single();
        int ultimo = MedAPModel.DocumentiFilt(0, 0, 1000).Where(x => x.anno == 1999 && x.idxDoc != copia.idxDoc).Max(x => x.num);
        // Number is the year's highest other number plus one. Rows 10 + 20 give netto 30; 22% adds
        // 6.60, so importo is 36.60.
        Assert.Equal((1999, ultimo + 1, "F", 30m, 36.60m), (copia.anno, copia.num, copia.tipo, copia.netto, copia.importo));
        Assert.Equal(new[] { "riga 10", "riga 20" }, MedAPModel.RigheDoc(copia.idxDoc).Select(r => r.Descrizione));
    }

    [Fact]
    public void DocumentiClonaFromATemplateMakesAnInvoiceForTheClient()
    {
        var v = Dati.Aliquota(10);
        // A template document, of tipo "T", with one 40 row at 10%.
        var modello = Dati.Documento(Dati.Cliente(Dati.Tag()), "T", giorno, v, 40m);
        var c = Dati.Cliente(Dati.Tag());

        // Cloning with a client argument makes the copy for that client.
        MedAPModel.DocumentiClona(modello.idxDoc, c.idxCli);

        var copia = MedAPModel.DocumentiFilt(c.idxCli, 0, 10).Single();
        // The copy becomes an invoice, tipo "F", for the new client: 40 + 10% = 44.
        Assert.Equal(("F", c.RagSoc, 44m), (copia.tipo, copia.RagSoc, copia.importo));
        Assert.Contains(MedAPModel.ElencoDocTemplate(), t => t.idxDoc == modello.idxDoc);
        // The template list holds the "T" document but not its "F" copy.
        Assert.DoesNotContain(MedAPModel.ElencoDocTemplate(), t => t.idxDoc == copia.idxDoc);
        int idxRiga = MedAPModel.RigheDoc(modello.idxDoc).Single().IdxRigheFatt;
        var riga = MedAPModel.ElencoRowTemplate().Single(r => r.IdxRigheFatt == idxRiga);
        // The template row shows its totals: 40 net, 4 VAT, 44 in all.
        Assert.Equal((40m, 4m, 44m), (riga.netto, riga.iva, riga.importo));
    }

    [Fact]
    public void RigheDocChangesMoveTheDocumentTotals()
    {
        var c = Dati.Cliente(Dati.Tag());
        var v = Dati.Aliquota(20);
        var d = Dati.Documento(c, "F", giorno, v, 10m);
        var altro = Dati.Documento(c, "F", giorno, v, 5m);
        var riga = MedAPModel.RigheDoc(d.idxDoc).Single();
        // IdxFatt holds the document key; 20% of 10 is 2, so importo is 12.
        Assert.Equal((d.idxDoc, 20.0, 10m, 2m, 12m), (riga.IdxFatt, riga.iva, riga.netto, riga.quotaIva, riga.importo));

        // Copies the other document's 5 row into d: netto 10 + 5 = 15.
        MedAPModel.RigheDocCopy2Doc(d.idxDoc, MedAPModel.RigheDoc(altro.idxDoc).Single().IdxRigheFatt);
        Assert.Equal(15m, MedAPModel.DocumentoSel(d.idxDoc).netto);

        // The object has no idxDoc, yet the row stays in d. Totals: 10 × 3 = 30, less 10% discount
        // = 27.
        MedAPModel.RigheDocUpdate(new RigheDoc { IdxRigheFatt = riga.IdxRigheFatt, Descrizione = "sconto", um = "n", prezzoUm = 10m, qta = 3, sconto = 10, c_iva = v.C_iva });
        // Document netto 27 + 5 = 32; importo 32 × 1.2 = 38.40.
        Assert.Equal((27m, 32m, 38.40m), (MedAPModel.RigheDoc(d.idxDoc).First().netto, MedAPModel.DocumentoSel(d.idxDoc).netto, MedAPModel.DocumentoSel(d.idxDoc).importo));

        riga = MedAPModel.RigheDoc(d.idxDoc).First();
        riga.qta = 1;
        MedAPModel.RigheDocUpdate(riga);
        // The reloaded row keeps its 10% discount: 10 × 1 × 0.9 = 9, plus the copied 5 = 14.
        Assert.Equal(14m, MedAPModel.DocumentoSel(d.idxDoc).netto);

        MedAPModel.RigheDocDelete(riga);
        // Only the copied 5 row is left.
        Assert.Equal((1, 5m), (MedAPModel.RigheDocCount(d.idxDoc), MedAPModel.DocumentoSel(d.idxDoc).netto));
        // Count 0 covers the rows of every document and agrees with RigheDoc called with no
        // argument.
        Assert.Equal(MedAPModel.RigheDocCount(0), MedAPModel.RigheDoc().Count());
    }

    [Fact]
    public void ResocontoIvaHasOneRowPerDocumentAndRate()
    {
        var c = Dati.Cliente(Dati.Tag());
        var v22 = Dati.Aliquota(22);
        var d = Dati.Documento(c, "F", giorno, v22, 100m, 50m);
        // A third row, 30 at a new 4% rate, so the document has two rates.
        MedAPModel.RigheDocInsert(new RigheDoc { idxDoc = d.idxDoc, Descrizione = "libro", um = "n", prezzoUm = 30m, qta = 1, c_iva = Dati.Aliquota(4).C_iva });

        var righe = MedAPModel.ResocontoIva(d.idxDoc).ToList();
        // One row per rate, ascending by rate. 4% on 30 gives 1.20 and 31.20; 22% on 100 + 50 =
        // 150 gives 33 and 183.
        Assert.Equal(new[] { (4.0, 30m, 1.20m, 31.20m), (22.0, 150m, 33m, 183m) }, righe.Select(r => (r.iva.Value, r.imponibile.Value, r.imposta.Value, r.totale.Value)));
        // Without an argument the summary covers all documents; its rows for this document carry
        // the same RN values.
        Assert.Equal(righe.Select(r => r.RN), MedAPModel.ResocontoIva().Where(r => r.Idxfatt == d.idxDoc).Select(r => r.RN));
    }

    [Fact]
    public void StoredProceduresOfDocumentsAndRows()
    {
        string tag = Dati.Tag();
        var c = Dati.Cliente(tag);
        var v = Dati.Aliquota(22);
        var pagato = Dati.Documento(c, "F", giorno, v, 10m);
        var aperto = Dati.Documento(c, "F", giorno.AddDays(3), v, 20m);
        // Paid in full: 10 + 22% = 12.20, the document's importo.
        pagato.totPagato = 12.20m;
        MedAPModel.DocumentiUpdate(pagato);

        using (var db = new MAPEntities())
        {
            var chiave = db.stp_docs_getByKey(aperto.idxDoc).Single();
            // Importo of the open document: 20 + 22% = 24.40.
            Assert.Equal((c.RagSoc, 24.40m), (chiave.RagSoc, chiave.importo));
            // With only the client argument both documents come back, the later one first.
            Assert.Equal(new[] { aperto.idxDoc, pagato.idxDoc }, db.stp_docs_getFilt(null, c.idxCli, null, null, null, null, null, null, null).Select(d => d.idxDoc));
            // The eighth argument set to 1 keeps only the open document.
            Assert.Equal(aperto.idxDoc, db.stp_docs_getFilt(null, c.idxCli, null, null, null, null, null, 1, null).Single().idxDoc);
            // With 0 it keeps only the paid one; the search in the last argument ignores case.
            Assert.Equal(pagato.idxDoc, db.stp_docs_getFilt(null, null, "F", null, null, null, giorno, 0, tag.ToLower()).Single().idxDoc);
            // A date of giorno plus one day in the sixth argument keeps the document issued on
            // giorno plus three days and drops the one issued on giorno.
            Assert.Equal(aperto.idxDoc, db.stp_docs_getFilt(2024, null, null, null, tag, giorno.AddDays(1), null, null, null).Single().idxDoc);
            Assert.Equal(20m, db.stp_docRows_getByIdxDoc(aperto.idxDoc).Single().prezzoUm);
        }
    }
}

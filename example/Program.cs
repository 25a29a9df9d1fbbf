/*
 * Runs one sample session against the MedAP database. It stores a 22% VAT rate, a client and a
 * document with two rows, then prints the clients, the document with its totals and rows, its VAT
 * summary and the monthly summary. Each run inserts these records again.
 */
using System;
using System.Linq;
using MedAP_data;

// Esempio: aliquota, cliente, documento con due righe, poi elenchi, totali e resoconti.
var aliquota = new VAT { iva = 22, descrizione = "IVA 22%", enabled = true };
MedAPModel.VatInsert(aliquota);

var cliente = new Clienti
{
    RagSoc = "Rossi Mario", Sesso = "M", POBirth = "Bologna", DOBirth = new DateTime(1970, 5, 12), C_Fisc = "rssmra70e12a944x",
    Via = "via Roma 1", Località = "Bologna", Cap = "40100", Provincia = "bo"
};
// The insert fills cliente.idxCli, and VatInsert fills aliquota.C_iva; the document and its rows
// below use those keys.
MedAPModel.ClientiInsert(cliente);

DateTime oggi = DateTime.Today;
MedAPModel.DocumentiInsert(new Documenti { anno = oggi.Year, num = 1, idxCli = cliente.idxCli, tipo = "F", emesso = oggi });
// The client is new, so its only document is the one just inserted; reading it back gives the key
// that the rows need.
Documenti doc = MedAPModel.DocumentiFilt(cliente.idxCli, 0, 1).First();
MedAPModel.RigheDocInsert(new RigheDoc { idxDoc = doc.idxDoc, Descrizione = "Visita", um = "n", prezzoUm = 80m, qta = 1, c_iva = aliquota.C_iva });
MedAPModel.RigheDocInsert(new RigheDoc { idxDoc = doc.idxDoc, Descrizione = "Esame", um = "n", prezzoUm = 35.5m, qta = 2, c_iva = aliquota.C_iva });

Console.WriteLine("Clienti:");
foreach (var c in MedAPModel.Clienti())
    Console.WriteLine($"  {c.idxCli} {c.RagSoc}, {c.Via}, {c.Località} ({c.Provincia})");

// Read again so the totals include both rows: netto 80 + 2 × 35.5 = 151, iva 22% of that = 33.22,
// importo 184.22.
doc = MedAPModel.DocumentoSel(doc.idxDoc);
Console.WriteLine($"Documento {doc.num}/{doc.anno} del {doc.emesso:d} per {doc.RagSoc}: netto {doc.netto}, iva {doc.iva}, importo {doc.importo}");
foreach (var r in MedAPModel.RigheDoc(doc.idxDoc))
    Console.WriteLine($"  {r.Descrizione}: {r.qta} x {r.prezzoUm} = {r.netto} + iva {r.iva}% {r.quotaIva} = {r.importo}");

Console.WriteLine("Resoconto IVA:");
foreach (var v in MedAPModel.ResocontoIva(doc.idxDoc))
    Console.WriteLine($"  aliquota {v.iva}%: imponibile {v.imponibile}, imposta {v.imposta}, totale {v.totale}");

Console.WriteLine("Resoconto mensile:");
foreach (var m in MedAPModel.ResocontoMensile())
    Console.WriteLine($"  {m.mese:00}/{m.anno}: {m.numDoc} documenti, netto {m.totNetto}, iva {m.totIva}, importo {m.totImporto}");

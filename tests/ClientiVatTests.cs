/*
 * Checks the client and VAT-rate calls of MedAPModel, and two client stored procedures of
 * MAPEntities, against one shared database. Each test builds its rows through Dati and marks them
 * with a fresh random tag. Searches on that tag then see only the test's own rows, while counts
 * over everything also include earlier data. Reads go through MedAPModel's shared context, so
 * RefreshAll decides whether a test sees what is stored or what the context still holds.
 */
using System;
using System.Linq;
using MedAP_data;
using Xunit;

public class ClientiVatTests
{
    [Fact]
    public void ClientiInsertUpperCasesAndEmptiesPaymentAndGroup()
    {
        string tag = Dati.Tag();
        // Pagamento and idxGruppo are given values here only so the check below can show that the
        // insert stores them empty.
        var c = new Clienti { RagSoc = "rossi " + tag, C_Fisc = "cf", Via = "via", Località = "loc", Provincia = "pr", POBirth = "nato", Pagamento = "RB", idxGruppo = "7" };
        MedAPModel.ClientiInsert(c);

        // Without the refresh, ClienteSel could return values the shared context still holds
        // instead of what the insert wrote, as RefreshAllReadsWhatAnotherContextChanged shows.
        MedAPModel.RefreshAll();
        var letto = MedAPModel.ClienteSel(c.idxCli);
        Assert.Equal(("ROSSI " + tag, "CF", "LOC", "PR", "", ""), (letto.RagSoc, letto.C_Fisc, letto.Località, letto.Provincia, letto.Pagamento, letto.idxGruppo));
        // An unknown key gives null rather than an exception.
        Assert.Null(MedAPModel.ClienteSel(-1));
    }

    [Fact]
    public void ClientiSearchesFiveFieldsIgnoringCaseAndPages()
    {
        string tag = Dati.Tag();
        // Each client carries the tag in a different field: name, birthplace, street, locality and
        // province. All five must match the search.
        Dati.Cliente("a " + tag);
        Dati.Cliente("b", nato: tag);
        Dati.Cliente("c", via: tag);
        Dati.Cliente("d", localita: tag);
        Dati.Cliente("e", provincia: tag);

        // The lower-case search still finds the upper-case tag, and the results come in name
        // order, with names stored upper-cased.
        var tutti = MedAPModel.Clienti(tag.ToLower(), 0, 10).Select(c => c.RagSoc).ToList();
        Assert.Equal(new[] { "A " + tag, "B", "C", "D", "E" }, tutti);
        // The second argument skips rows and the third takes rows: skipping 2 of A to E and taking
        // 2 leaves C and D.
        Assert.Equal(new[] { "C", "D" }, MedAPModel.Clienti(tag, 2, 2).Select(c => c.RagSoc));
        // The count ignores the paging arguments and gives all five matches.
        Assert.Equal(5, MedAPModel.ClientiCount(tag.ToLower(), 0, 1));
        // An empty search counts every client in the database, so the result is only bounded
        // below.
        Assert.True(MedAPModel.ClientiCount("", 0, 1) >= 5);
    }

    [Fact]
    public void ClientiWithoutSearchGivesTheFirstTenByName()
    {
        // A name starting with 0 sorts before names starting with letters, so this client is
        // expected to head the list.
        var primo = Dati.Cliente("0 " + Dati.Tag());

        var lista = MedAPModel.Clienti().ToList();
        Assert.InRange(lista.Count, 1, 10);
        Assert.Equal(primo.idxCli, lista[0].idxCli);
    }

    [Fact]
    public void ClientiUpdateShowsInSelAndSearch()
    {
        string tag = Dati.Tag();
        var c = Dati.Cliente("rossi " + tag);
        Assert.Equal("ROSSI " + tag, MedAPModel.ClienteSel(c.idxCli).RagSoc);

        // The update takes a new object carrying only the key and the new field values, not the
        // tracked one.
        MedAPModel.ClientiUpdate(new Clienti { idxCli = c.idxCli, RagSoc = "bianchi " + tag, C_Fisc = "cf", Via = "via", Località = "loc", Provincia = "pr", POBirth = "nato", DOBirth = c.DOBirth, email = "b@x.it" });

        var letto = MedAPModel.ClienteSel(c.idxCli);
        Assert.Equal(("BIANCHI " + tag, "b@x.it"), (letto.RagSoc, letto.email));
        // Searching by tag finds exactly one client, so the update changed the row in place rather
        // than adding one.
        Assert.Equal("BIANCHI " + tag, MedAPModel.Clienti(tag, 0, 10).Single().RagSoc);
    }

    [Fact]
    public void ClientiDeleteRemovesTheClient()
    {
        string tag = Dati.Tag();
        var c = Dati.Cliente(tag);

        // Deleting needs only the key on the object passed.
        MedAPModel.ClientiDelete(new Clienti { idxCli = c.idxCli });

        Assert.Null(MedAPModel.ClienteSel(c.idxCli));
        Assert.Equal(0, MedAPModel.ClientiCount(tag, 0, 10));
    }

    [Fact]
    public void StpClientiInsertStoresTheArgumentsAndEmptyEmail()
    {
        string tag = Dati.Tag();
        using (var db = new MAPEntities())
            db.stp_clienti_insert("Verdi " + tag, "F", "Roma", new DateTime(1990, 3, 4), "01234567890", null, "via Po", "Roma", "00100", "RM", null, "nota", null);

        var c = MedAPModel.Clienti(tag, 0, 10).Single();
        Assert.Equal(("Verdi " + tag, new DateTime(1990, 3, 4), "Roma", "00100", null, null), (c.RagSoc, c.DOBirth, c.Località, c.Cap, c.C_Fisc, c.email));
    }

    [Fact]
    public void RefreshAllReadsWhatAnotherContextChanged()
    {
        string tag = Dati.Tag();
        var c = Dati.Cliente(tag);
        // A separate context changes the row, leaving the shared static context out of date.
        using (var db = new MAPEntities())
            db.stp_clienti_update(c.idxCli, "NUOVO " + tag, null, "nato", c.DOBirth, null, "cf", "via", "loc", null, "pr", "", null, null, null, "");
        // The shared context still gives the old name until it is refreshed.
        Assert.Equal(tag, MedAPModel.ClienteSel(c.idxCli).RagSoc);

        MedAPModel.RefreshAll();

        Assert.Equal("NUOVO " + tag, MedAPModel.ClienteSel(c.idxCli).RagSoc);
    }

    [Fact]
    public void VatListsEnabledFirstThenByRateAndDescription()
    {
        string tag = Dati.Tag();
        // The disabled rate has the lowest value, yet it must still come last, because enabled
        // rates come first.
        Dati.Aliquota(4, tag + " b", enabled: false);
        Dati.Aliquota(22, tag + " a");
        Dati.Aliquota(10, tag + " c");
        Dati.Aliquota(10, tag + " b");

        // Enabled rates ordered by rate, then by description: 10 b, 10 c, 22 a, then the disabled
        // 4 b.
        Assert.Equal(new[] { " b", " c", " a", " b" }, MedAPModel.Vat(tag, 0, 10).Select(v => v.descrizione.Substring(tag.Length)));
        // Skipping 2 and taking up to 5 leaves only the last two rates, 22 and 4.
        Assert.Equal(new[] { 22.0, 4.0 }, MedAPModel.Vat(tag, 2, 5).Select(v => v.iva));
        Assert.Equal(4, MedAPModel.VatCount(tag, 0, 1));
        int tutte = MedAPModel.VatCount("", 0, 1);
        // The search "*" means the same as an empty search: all rates.
        Assert.Equal(tutte, MedAPModel.VatCount("*", 0, 1));
        Assert.Equal(Math.Min(tutte, 10), MedAPModel.Vat().Count());
        // With no arguments, Vat gives the first page of ten, in the same order as a "*" search.
        Assert.Equal(MedAPModel.Vat("*", 0, 10).Select(v => v.C_iva).ToList(), MedAPModel.Vat().Select(v => v.C_iva));
    }

    [Fact]
    public void VatInsertUpdateDelete()
    {
        string tag = Dati.Tag();
        var v = Dati.Aliquota(21, tag);
        Assert.Equal(tag, MedAPModel.VatSel(v.C_iva).descrizione);

        // A new object carrying the key replaces all four editable fields at once.
        MedAPModel.VatUpdate(new VAT { C_iva = v.C_iva, iva = 5.5, descrizione = tag + " ridotta", enabled = false, splitPay = true });
        var letta = MedAPModel.VatSel(v.C_iva);
        Assert.Equal((5.5, tag + " ridotta", false, true), (letta.iva, letta.descrizione, letta.enabled, letta.splitPay));

        MedAPModel.VatDelete(v);
        Assert.Null(MedAPModel.VatSel(v.C_iva));
    }

    [Fact]
    public void VatDeleteOfARateInUseFailsInTheDatabase()
    {
        var v = Dati.Aliquota(22);
        // A document row now uses this rate, so the database must refuse to delete it.
        Dati.Documento(Dati.Cliente(Dati.Tag()), "F", DateTime.Today, v, 10m);

        // Only some exception is required, since its type comes from the database layer.
        Assert.ThrowsAny<Exception>(() => MedAPModel.VatDelete(v));
        Assert.NotNull(MedAPModel.VatSel(v.C_iva));
    }
}

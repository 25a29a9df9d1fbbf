using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Linq;
using SteamWare;
using SteamWare.logger;

namespace MedAP_data
{
    /// <summary>
    /// All members share one static context, so every caller sees the same tracked entities and
    /// cache until RefreshAll replaces it.
    /// </summary>
    public class MedAPModel
    {
        static MAPEntities ctx = new MAPEntities();

        /// <summary>
        /// ricarica TUTTO ciò che è in cache
        /// </summary>
        public static void RefreshAll()
        {
            // inizio distruggendo il mio context
            ctx.Dispose();
            // poi creo la nuova
            ctx = new MAPEntities();
        }

        #region Clienti

        /// <summary>
        /// Restituisce i primi 10 clienti senza filtro
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Clienti> Clienti()
        {
            // Empty search means no filter, giving the first ten clients by RagSoc.
            return Clienti("", 0, 10);
        }

        /// <summary>
        /// Restituisce l'elenco dei clienti filtrato per testo
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Clienti> Clienti(string searchMe, int startRowIndex, int maximumRows)
        {
            IQueryable<Clienti> query;

            // Null and empty search both skip the filter; any other text is matched as a substring
            // in five fields.
            query = ctx.Clienti;
            // controllo filtro oracolo..
            if ((searchMe != "") && (searchMe != null))
            {
                // filtro per ragione sociale, luogo di nascita o indirizzo
                query = query.Where(s =>
                    s.RagSoc.Contains(searchMe) ||
                    s.POBirth.Contains(searchMe) ||
                    s.Via.Contains(searchMe) ||
                    s.Località.Contains(searchMe) ||
                    s.Provincia.Contains(searchMe));                    
            }
            // ordino per ragione sociale
            var lista = query.OrderBy(s => s.RagSoc).Skip(startRowIndex).Take(maximumRows).Select(r => r);
            // Returned unexecuted, so the query runs when enumerated, against whatever context is
            // current at that time.
            return lista;
        }

        /// <summary>
        /// startRowIndex and maximumRows are unused; the count covers every match so a pager can
        /// size itself.
        /// </summary>
        public static int ClientiCount(string searchMe, int startRowIndex, int maximumRows)
        {
            IQueryable<Clienti> query;

            query = ctx.Clienti;
            // controllo filtro oracolo..
            if ((searchMe != "") && (searchMe != null))
            {
                // filtro per ragione sociale, luogo di nascita o indirizzo
                query = query.Where(s =>
                    s.RagSoc.Contains(searchMe) ||
                    s.POBirth.Contains(searchMe) ||
                    s.Via.Contains(searchMe) ||
                    s.Località.Contains(searchMe) ||
                    s.Provincia.Contains(searchMe));
            }
            return query.Count();
        }

        /// <summary>
        /// Restituisce selezionat
        /// </summary>
        /// <returns></returns>
        public static Clienti ClienteSel(int idxCli)
        {
            // FirstOrDefault yields null when no client has this id.
            var lista = ctx.Clienti.Where(s => s.idxCli == idxCli).Select(r => r);
            return lista.FirstOrDefault();
        }

        /// <summary>
        /// Inserisce nuovo record
        /// </summary>
        public static void ClientiInsert(Clienti rigaCli)
        {
            // Pagamento and idxGruppo are always overwritten with empty strings, whatever the
            // caller set.
            rigaCli.Pagamento = "";
            rigaCli.idxGruppo = "";
            // Each ToUpper throws if that field is null, so RagSoc, C_Fisc, Via, Località,
            // Provincia and POBirth must all be set before the call.
            rigaCli.RagSoc = rigaCli.RagSoc.ToUpper();
            rigaCli.C_Fisc = rigaCli.C_Fisc.ToUpper();
            rigaCli.Via = rigaCli.Via.ToUpper();
            rigaCli.Località = rigaCli.Località.ToUpper();
            rigaCli.Provincia = rigaCli.Provincia.ToUpper();
            rigaCli.POBirth = rigaCli.POBirth.ToUpper();
            ctx.Clienti.Add(rigaCli);
            ctx.SaveChanges();
        }

        /// <summary>
        /// Aggiorna dato
        /// </summary>
        public static void ClientiUpdate(Clienti rigaCli)
        {
            // Same normalisation as insert, so updated rows keep the same upper-case form.
            rigaCli.Pagamento = "";
            rigaCli.idxGruppo = "";
            rigaCli.RagSoc = rigaCli.RagSoc.ToUpper();
            rigaCli.C_Fisc = rigaCli.C_Fisc.ToUpper();
            rigaCli.Via = rigaCli.Via.ToUpper();
            rigaCli.Località = rigaCli.Località.ToUpper();
            rigaCli.Provincia = rigaCli.Provincia.ToUpper();
            rigaCli.POBirth = rigaCli.POBirth.ToUpper();
            // The change is written by a stored procedure outside change tracking, so the
            // following refresh is what brings the new values into the cached clients.
            ctx.stp_clienti_update(rigaCli.idxCli, rigaCli.RagSoc, rigaCli.Sesso, rigaCli.POBirth, rigaCli.DOBirth, rigaCli.P_iva,
                rigaCli.C_Fisc, rigaCli.Via, rigaCli.Località, rigaCli.Cap, rigaCli.Provincia, rigaCli.Pagamento, rigaCli.email, rigaCli.tel, rigaCli.Note, rigaCli.idxGruppo);
            ((IObjectContextAdapter)ctx).ObjectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, ctx.Clienti);
        }

        /// <summary>
        /// Cancella dato
        /// </summary>
        public static void ClientiDelete(Clienti rigaCli)
        {
            // Only idxCli is read from the argument; the refresh afterwards reloads the set with
            // store values.
            ctx.stp_clienti_delete(rigaCli.idxCli);
            ((IObjectContextAdapter)ctx).ObjectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, ctx.Clienti);
        }



        #endregion

        #region documenti
        /// <summary>
        /// Restituisce i primi 10 documenti senza filtro
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Documenti> Documenti()
        {
            // First ten documents by RagSoc with no filter.
            return Documenti("", 0, 10);
        }

        /// <summary>
        /// Restituisce l'elenco dei documenti filtrato per testo
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Documenti> Documenti(string searchMe, int startRowIndex, int maximumRows)
        {
            IQueryable<Documenti> query;

            // Filter matches RagSoc or Descrizione; null and empty search both return every
            // document.
            query = ctx.Documenti;
            // controllo filtro oracolo..
            if ((searchMe != "") && (searchMe != null))
            {
                // filtro per ragione sociale o descrizione
                query = query.Where(s =>
                    s.RagSoc.Contains(searchMe) ||
                    s.Descrizione.Contains(searchMe)
                    );
            }
            // ordino per ragione sociale
            var lista = query.OrderBy(s => s.RagSoc).Skip(startRowIndex).Take(maximumRows).Select(r => r);
            return lista;
        }

        /// <summary>
        /// Paging arguments are ignored; the result is the full match count.
        /// </summary>
        public static int DocumentiCount(string searchMe, int startRowIndex, int maximumRows)
        {
            IQueryable<Documenti> query;

            query = ctx.Documenti;
            // controllo filtro oracolo..
            if ((searchMe != "") && (searchMe != null))
            {
                // filtro per ragione sociale o descrizione
                query = query.Where(s =>
                    s.RagSoc.Contains(searchMe) ||
                    s.Descrizione.Contains(searchMe)
                    );
            }
            return query.Count();
        }
        
        /// <summary>
        /// usata per i documenti del cliente
        /// </summary>
        /// <param name="idxCli"></param>
        /// <param name="startRowIndex"></param>
        /// <param name="maximumRows"></param>
        /// <returns></returns>
        public static IEnumerable<Documenti> DocumentiFilt(int idxCli, int startRowIndex, int maximumRows)
        {
            // An idxCli of zero or less means every client's documents.
            IQueryable<Documenti> query;

            if (idxCli > 0)
            {
                query = ctx.Documenti.Where(s => s.idxCli == idxCli);
            }
            else
            {
                query = ctx.Documenti;
            }
            // ordino per anno e numero doc
            var lista = query.OrderByDescending(s => s.anno).ThenByDescending(s=>s.num).Skip(startRowIndex).Take(maximumRows).Select(r => r);
            return lista;
        }

        /// <summary>
        /// usata per i documenti del cliente
        /// </summary>
        /// <param name="idxCli"></param>
        /// <param name="startRowIndex"></param>
        /// <param name="maximumRows"></param>
        /// <returns></returns>
        public static int DocumentiFiltCount(int idxCli, int startRowIndex, int maximumRows)
        {
            IQueryable<Documenti> query;

            if (idxCli>0)
            {
                query = ctx.Documenti.Where(s => s.idxCli == idxCli);
            }
            else
            {
                query = ctx.Documenti;
            }
            return query.Count();
        }

        /// <summary>
        /// Restituisce selezionat
        /// </summary>
        /// <returns></returns>
        public static Documenti DocumentoSel(int idxDoc)
        {
            // Null when no document has this id.
            var lista = ctx.Documenti.Where(s => s.idxDoc == idxDoc).Select(r => r);
            return lista.FirstOrDefault();
        }
        
        /// <summary>
        /// Restituisce l'elenco dei documenti emessi in un dato giorno
        /// </summary>
        /// <param name="giorno"></param>
        /// <returns></returns>
        public static IEnumerable<Documenti> DocumentiGiorno(DateTime giorno)
        {            
            // ottengo tutti i doc emessi il giorno
            var tuttiGg = ctx.Documenti.Where(s => s.emesso == giorno);            
            // Ordered by num only; documents of different years issued the same day sort together.
            var lista = tuttiGg.OrderBy(s => s.num).Select(r => r);
            return lista;
        }

        /// <summary>
        /// Inserisce nuovo record
        /// </summary>
        public static void DocumentiInsert(Documenti rigaDoc)
        {
            // The row is created by the stored procedure, so SaveChanges afterwards only flushes
            // other pending changes and rigaDoc is not tracked.
            ctx.stp_docs_insert(rigaDoc.anno, rigaDoc.num, rigaDoc.idxCli, rigaDoc.tipo, rigaDoc.emesso, rigaDoc.ritenuta);
            // salvo
            ctx.SaveChanges();
        }

        /// <summary>
        /// Aggiorna dato
        /// </summary>
        public static void DocumentiUpdate(Documenti rigaDoc)
        {
            // After the procedure the documents are refreshed from the store; a failure there is
            // only logged, so the update is not reported as failed.
            ctx.stp_docs_update(rigaDoc.idxDoc, rigaDoc.anno, rigaDoc.num, rigaDoc.idxCli, rigaDoc.tipo, rigaDoc.emesso, rigaDoc.ritenuta);
            // salvo
            ctx.SaveChanges();
            // The update is already committed here, so a refresh error must not surface as a
            // failed update.
            try
            {
                ((IObjectContextAdapter)ctx).ObjectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, ctx.Documenti);
            }
            catch (Exception exc)
            {                
                lg.scriviLog(exc.ToString(), tipoLog.Errore);
            }
        }

        /// <summary>
        /// Cancella dato
        /// </summary>
        public static void DocumentiDelete(Documenti rigaDoc)
        {
            // Only idxDoc is read; the refresh keeps cached documents in line with the store.
            ctx.stp_docs_delete(rigaDoc.idxDoc);
            ((IObjectContextAdapter)ctx).ObjectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, ctx.Documenti);
        }

        /// <summary>
        /// Cancella dato
        /// </summary>
        public static void DocumentiDelete(int idxDoc)
        {
            ctx.stp_docs_delete(idxDoc);
            ((IObjectContextAdapter)ctx).ObjectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, ctx.Documenti);
        }

        /// <summary>
        /// Clona doc
        /// </summary>
        /// <param name="idxDoc"></param>
        public static void DocumentiClona(int idxDoc)
        {
            // The clone is made in the database; refreshing documents brings cached rows in line
            // with the store.
            ctx.stp_docs_clone(idxDoc);
            ((IObjectContextAdapter)ctx).ObjectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, ctx.Documenti);
        }

        /// <summary>
        /// Clona doc adattandolo ad un cliente
        /// </summary>
        /// <param name="idxDoc"></param>
        public static void DocumentiClona(int idxDoc, int idxCli)
        {
            // Template variant: the stored procedure receives the client id as well as the source
            // document.
            ctx.stp_docs_cloneTemplate(idxDoc, idxCli);
            ((IObjectContextAdapter)ctx).ObjectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, ctx.Documenti);
        }

        

        #endregion

        #region RigheDocumenti
        /// <summary>
        /// Restituisce l'elenco delle righefatture di TUTTI i documenti
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<RigheDoc> RigheDoc()
        {
            // Zero selects rows of every document.
            return RigheDoc(0);
        }

        /// <summary>
        /// Restituisce la lista delle righe x un doc specifico
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<RigheDoc> RigheDoc(int idxFatt)
        {
            IQueryable<RigheDoc> query;

            // Zero or negative idxFatt returns rows of all documents ordered by IdxRigheFatt.
            if (idxFatt > 0)
            {
                query = ctx.RigheDoc.Where(s => s.IdxFatt == idxFatt);
            }
            else
            {
                query = ctx.RigheDoc;
            }
            // ordino per riga doc...
            var lista = query.OrderBy(s => s.IdxRigheFatt).Select(r => r);
            return lista;
        }

        public static int RigheDocCount(int idxFatt)
        {
            IQueryable<RigheDoc> query;

            if (idxFatt > 0)
            {
                query = ctx.RigheDoc.Where(s => s.IdxFatt == idxFatt);
            }
            else
            {
                query = ctx.RigheDoc;
            }
            return query.Count();
        }

        /// <summary>
        /// Inserisce nuovo record x righe doc
        /// </summary>
        public static void RigheDocInsert(RigheDoc rigaFatt)
        {
            // sconto is not passed on insert, unlike in the update call.
            ctx.stp_docRows_addNew(rigaFatt.idxDoc, rigaFatt.Descrizione, rigaFatt.um, rigaFatt.prezzoUm, rigaFatt.qta, rigaFatt.c_iva);
            ctx.SaveChanges();
            // the document totals follow its rows
            try
            {
                ((IObjectContextAdapter)ctx).ObjectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, ctx.Documenti);
            }
            catch (Exception exc)
            {
                lg.scriviLog(exc.ToString(), tipoLog.Errore);
            }
        }

        /// <summary>
        /// copia una riga template in doc pronto all'uso
        /// </summary>
        /// <param name="idxDoc"></param>
        /// <param name="idxRigaFatt"></param>
        public static void RigheDocCopy2Doc(int idxDoc, int idxRigaFatt)
        {
            // Copies a template row into the given document inside the database.
            ctx.stp_docRows_copy2doc(idxDoc, idxRigaFatt);            
            ctx.SaveChanges();
            // the document totals follow its rows
            try
            {
                ((IObjectContextAdapter)ctx).ObjectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, ctx.Documenti);
            }
            catch (Exception exc)
            {
                lg.scriviLog(exc.ToString(), tipoLog.Errore);
            }
        }
        /// <summary>
        /// Aggiorna dato x righe doc
        /// </summary>
        public static void RigheDocUpdate(RigheDoc rigaFatt)
        {
            // Both rows and documents are refreshed, since the document set is reloaded as well
            // after a row changes; refresh failures are only logged.
            ctx.stp_docRows_updateQuery(rigaFatt.IdxRigheFatt, rigaFatt.Descrizione, rigaFatt.um, rigaFatt.prezzoUm, rigaFatt.qta, rigaFatt.sconto, rigaFatt.c_iva);
            ctx.SaveChanges();
            // The row change is already committed; refresh errors are logged rather than rethrown.
            try {
                ((IObjectContextAdapter)ctx).ObjectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, ctx.RigheDoc);
                ((IObjectContextAdapter)ctx).ObjectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, ctx.Documenti);
            } catch (Exception exc) {
                lg.scriviLog(exc.ToString(), tipoLog.Errore);
            }
        }

        /// <summary>
        /// Cancella dato x righe doc
        /// </summary>
        public static void RigheDocDelete(RigheDoc rigaFatt)
        {
            // Deletes by IdxRigheFatt only; the document set is reloaded too.
            ctx.stp_docRows_deleteQuery(rigaFatt.IdxRigheFatt);
            ctx.SaveChanges();
            // Failure to reload is logged and swallowed after the delete is committed.
            try
            {
                ((IObjectContextAdapter)ctx).ObjectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, ctx.RigheDoc);
                ((IObjectContextAdapter)ctx).ObjectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, ctx.Documenti);
            }
            catch (Exception exc)
            {
                lg.scriviLog(exc.ToString(), tipoLog.Errore);
            }
        }

        /// <summary>
        /// Restituisce l'elenco dei DocTemplate
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<DocTemplate> ElencoDocTemplate()
        {
            // ordino per descrizione
            var lista = ctx.DocTemplate.OrderBy(s => s.Descrizione).Select(r => r);
            // Deferred query ordered by Descrizione.
            return lista;
        }

        /// <summary>
        /// Restituisce l'elenco dei RowTemplate
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<RowTemplate> ElencoRowTemplate()
        {
            // ordino per descrizione
            var lista = ctx.RowTemplate.OrderBy(s => s.Descrizione).Select(r => r);
            // Deferred query ordered by Descrizione.
            return lista;
        }
        #endregion

        #region ResocontoIvaFatt
        /// <summary>
        /// Restituisce il resoconto IVA di tutti i documenti
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<ResocontoIvaFatt> ResocontoIva()
        {
            // Zero means the summary for every document.
            return ResocontoIva(0);
        }

        /// <summary>
        /// Restituisce il resoconto IVA x un doc specifico
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<ResocontoIvaFatt> ResocontoIva(int idxDoc)
        {
            IQueryable<ResocontoIvaFatt> query;

            if (idxDoc > 0)
            {
                // Idxfatt is nullable, so rows with no document match only the unfiltered query.
                query = ctx.ResocontoIvaFatt.Where(s => s.Idxfatt == idxDoc);
            }
            else
            {
                query = ctx.ResocontoIvaFatt;
            }
            // Ordered by RN to keep the row order of the summary view.
            var lista = query.OrderBy(s => s.RN).Select(r => r);
            return lista;
        }
        #endregion

        #region VAT
        /// <summary>
        /// Restituisce le prime 10 aliquote senza filtro
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<VAT> Vat()
        {
            // First ten rates, enabled ones first.
            return Vat("", 0, 10);
        }

        /// <summary>
        /// Restituisce l'elenco delle vat filtrato per descrizione e ordinato
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<VAT> Vat(string searchMe, int startRowIndex, int maximumRows)
        {
            IQueryable<VAT> query;

            query = ctx.VAT;
            // controllo filtro oracolo..
            if ((searchMe != "") && (searchMe != "*") && (searchMe != null))
            {
                // filtro per descrizione
                query = query.Where(s => s.descrizione.Contains(searchMe));
            }
            // ordino per abilitazione, aliquota e descrizione
            var lista = query.OrderByDescending(s=>s.enabled).ThenBy(s=>s.iva).ThenBy(s => s.descrizione).Skip(startRowIndex).Take(maximumRows).Select(r => r);
            return lista;
        }

        /// <summary>
        /// Paging arguments are unused; counts every rate matching the filter.
        /// </summary>
        public static int VatCount(string searchMe, int startRowIndex, int maximumRows)
        {
            IQueryable<VAT> query;

            query = ctx.VAT;
            // controllo filtro oracolo..
            if ((searchMe != "") && (searchMe != "*") && (searchMe != null))
            {
                // filtro per descrizione
                query = query.Where(s => s.descrizione.Contains(searchMe));
            }
            return query.Count();
        }

        /// <summary>
        /// Restituisce selezionat
        /// </summary>
        /// <returns></returns>
        public static VAT VatSel(int C_iva)
        {
            // Null when no rate has this code.
            var lista = ctx.VAT.Where(s => s.C_iva == C_iva).Select(r => r);
            return lista.FirstOrDefault();
        }

        /// <summary>
        /// Inserisce nuovo record
        /// </summary>
        public static void VatInsert(VAT rigaVAT)
        {
            ctx.VAT.Add(rigaVAT);
            ctx.SaveChanges();
        }

        /// <summary>
        /// Aggiorna dato
        /// </summary>
        public static void VatUpdate(VAT rigaVAT)
        {
            // Procedure writes outside change tracking; the refresh reloads cached rates from the
            // store.
            ctx.stp_VAT_updateQuery(rigaVAT.C_iva, rigaVAT.iva, rigaVAT.descrizione, rigaVAT.enabled, rigaVAT.splitPay);
            ((IObjectContextAdapter)ctx).ObjectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, ctx.VAT);
        }

        /// <summary>
        /// Cancella dato
        /// </summary>
        public static void VatDelete(VAT rigaVAT)
        {
            // Only C_iva is read from the argument.
            ctx.stp_VAT_deleteQuery(rigaVAT.C_iva);
            ((IObjectContextAdapter)ctx).ObjectContext.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, ctx.VAT);
        }
        #endregion

        #region ListValuesKVP
        /// <summary>
        /// Restutuisce tutto l'elenco delle KVP  (keyValue Pairs)
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<KVPlist> ElencoKVP()
        {
            // Empty table, field and language strings are passed straight to the stored procedure.
            return ElencoKVP("", "", "");
        }

        /// <summary>
        /// Restutuisce tutto l'elenco delle KVP  (keyValue Pairs) limitata al filtro definito
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<KVPlist> ElencoKVP(string table, string field, string lang)
        {            
            // restituisce risutlto da stored
            var answ =  ctx.stp_listValues_getValidValuesTrad(table, field, lang);
            // Result comes straight from the stored procedure.
            return answ;
        }

        #endregion

        #region ResocontoContabile
        public static IEnumerable<ResMens> ResocontoMensile()
        {
            // dalla fine del mese precedente per 12 mesi
            DateTime oggi = DateTime.Today;
            // Subtracting the day of month lands on the last day of the previous month: on 15
            // March that is 28 or 29 February, ending twelve months later at the end of February
            // of the next year.
            DateTime iniA = oggi.AddDays(-oggi.Day);
            DateTime fineA = iniA.AddMonths(12);
            return ResocontoMensile(iniA, fineA);
        }

        /// <summary>
        /// Restituisce resoconto mensile dei doc emessi esclusi gli ordini
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<ResMens> ResocontoMensile(DateTime inizio, DateTime fine)
        {
            // A default DateTime has zero ticks, so an unset start becomes 1 January of the
            // current year.
            if (inizio.Ticks==0)
            {
                // resetto tutto all'inizio dell'anno 
                DateTime oggi = DateTime.Today;
                // On 10 February DayOfYear is 41, so adding 1-41 days gives 1 January.
                inizio = oggi.AddDays(1-oggi.DayOfYear);
            }
            // fine calcolata se necessario
            if (fine.Ticks == 0)
            {
                // An unset end becomes exactly one year after the start.
                fine = inizio.AddYears(1);
            }
            // The range is passed to the stored procedure as given.
            // OverwriteChanges: a repeated call shows the totals recalculated, not those tracked
            var answ = ctx.stp_ResMensFilt(inizio, fine, System.Data.Entity.Core.Objects.MergeOption.OverwriteChanges);
            return answ;
        }

        /// <summary>
        /// Same twelve month window as ResocontoMensile, starting at the last day of the previous
        /// month.
        /// </summary>
        public static IEnumerable<ResGiorn> ResocontoGiornaliero()
        {
            // dalla fine del mese precedente per 12 mesi
            DateTime oggi = DateTime.Today;
            DateTime iniA = oggi.AddDays(-oggi.Day);
            DateTime fineA = iniA.AddMonths(12);
            return ResocontoGiornaliero(iniA, fineA);
        }

        /// <summary>
        /// Restituisce resoconto giornaliero dei doc emessi esclusi gli ordini
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<ResGiorn> ResocontoGiornaliero(DateTime inizio, DateTime fine)
        {
            // Unlike the monthly version, zero-tick dates are not replaced and go to the procedure
            // unchanged.
            var answ = ctx.stp_ResGiornFilt(inizio, fine, System.Data.Entity.Core.Objects.MergeOption.OverwriteChanges);
            return answ;
        }

        /// <summary>
        /// Start is built by parsing a "year-month-01" string, so an invalid month makes Convert
        /// throw; the end is the first day of the next month.
        /// </summary>
        public static IEnumerable<ResGiorn> ResocontoGiornalieroMonth(int anno, int mese)
        {
            // converto in inizio mesese
            DateTime inizio = Convert.ToDateTime($"{anno}-{mese}-01");
            // aggiungo un mese
            DateTime fine = inizio.AddMonths(1);
            // recupero
            return ResocontoGiornaliero(inizio, fine);
        }

        #endregion
    }

    /// <summary>
    /// Daily totals row; counts and sums are nullable.
    /// </summary>
    public class ResGiorn
    {        
        public int anno { get; set; }
        public int mese { get; set; }
        public DateTime giorno { get; set; }
        public int? numDoc { get; set; }
        public decimal? totNetto { get; set; }
        public decimal? totIva { get; set; }
        public decimal? totImporto { get; set; }
    }

    /// <summary>
    /// Monthly totals row; counts and sums are nullable.
    /// </summary>
    public class ResMens
    {
        public int anno { get; set; }
        public int mese { get; set; }
        public int? numDoc { get; set; }
        public decimal? totNetto { get; set; }
        public decimal? totIva { get; set; }
        public decimal? totImporto { get; set; }
    }
}

/*
 * Entity Framework 6 context that exposes ten entity sets and wraps stored-procedure function
 * imports as typed methods. Every wrapper turns each argument into an ObjectParameter, giving a
 * typed null when the argument is null, and passes them by procedure name to the ObjectContext
 * under this DbContext. The non-generic wrappers return the affected-row count reported by the
 * database, while the generic ones return an ObjectResult of entity or result rows. The model and
 * connection come from the configured connection string named MAPEntities, and building a Code
 * First model is refused. Rows read through the generic wrappers for RigheDoc, KVPlist, ResGiorn
 * and ResMens join the same change tracker as the DbSets, so both paths see the same tracked
 * instances.
 */
#pragma warning disable 1591

namespace MedAP_data
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    
    /// <summary>
    /// Database-first context: its model is read from the mapping metadata named in the connection
    /// string, not from the classes. Each method below is virtual, so a derived class or test
    /// double can replace it without touching the database.
    /// </summary>
    public class MAPEntities : DbContext
    {
        /// <summary>
        /// The "name=" form makes EF look the string up only in the application configuration, and
        /// EF throws if no entry with that name exists. Nothing is built against a database until
        /// the context is first used.
        /// </summary>
        public MAPEntities()
            : base("name=MAPEntities")
        {
        }
    
        /// <summary>
        /// EF calls this only when it must build the model from code, which happens when the
        /// connection string carries no model metadata.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here turns a misconfigured connection string into an immediate, explicit
            // error rather than a model inferred from the classes that may not match the mapped
            // tables or procedures.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// Each set is queried and tracked by this one context, so an entity loaded here and the
        /// same row loaded through a procedure wrapper below resolve to one tracked instance under
        /// the default merge option.
        /// </summary>
        public virtual DbSet<Documenti> Documenti { get; set; }
        public virtual DbSet<DocTemplate> DocTemplate { get; set; }
        public virtual DbSet<RigheDoc> RigheDoc { get; set; }
        public virtual DbSet<Clienti> Clienti { get; set; }
        public virtual DbSet<RowTemplate> RowTemplate { get; set; }
        public virtual DbSet<ResocontoIvaFatt> ResocontoIvaFatt { get; set; }
        /// <summary>
        /// VAT rows are also changed through stp_VAT_updateQuery and stp_VAT_deleteQuery, which
        /// bypass the change tracker, so tracked VAT entities can hold stale values after those
        /// calls.
        /// </summary>
        public virtual DbSet<VAT> VAT { get; set; }
        /// <summary>
        /// KVPlist is also the row type returned by stp_listValues_getValidValuesTrad, so those
        /// list values are attached as tracked entities of this set.
        /// </summary>
        public virtual DbSet<KVPlist> KVPlist { get; set; }
        /// <summary>
        /// ResGiorn and ResMens are also the row types of stp_ResGiornFilt and stp_ResMensFilt,
        /// whose tracking behaviour is described on those methods.
        /// </summary>
        public virtual DbSet<ResGiorn> ResGiorn { get; set; }
        public virtual DbSet<ResMens> ResMens { get; set; }
    
        /// <summary>
        /// Deletes one document row through the procedure, not through the change tracker, so a
        /// RigheDoc already loaded in this context stays attached. Returns the affected-row count
        /// from the database, not a success flag.
        /// </summary>
        public virtual int stp_docRows_deleteQuery(Nullable<int> original_id)
        {
            // A null id still yields a parameter, typed as int with no value, so the procedure
            // always receives its Original_id argument, as a database NULL in that case.
            var original_idParameter = original_id.HasValue ?
                new ObjectParameter("Original_id", original_id) :
                new ObjectParameter("Original_id", typeof(int));
    
            // The cast exposes the ObjectContext under this DbContext, because DbContext itself
            // has no method for running function imports.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_docRows_deleteQuery", original_idParameter);
        }
    
        /// <summary>
        /// Updates one document row in place. Every column argument is sent, so a null string or
        /// number writes a database NULL unless the procedure itself ignores NULLs.
        /// </summary>
        public virtual int stp_docRows_updateQuery(Nullable<int> original_id, string descrizione, string um, Nullable<decimal> prezzoUm, Nullable<float> qta, Nullable<float> sconto, Nullable<int> c_iva)
        {
            // Example: calling with original_id 5 and descrizione null produces an Original_id
            // parameter holding 5 and a Descrizione parameter typed as string with no value, which
            // reaches the procedure as NULL.
            var original_idParameter = original_id.HasValue ?
                new ObjectParameter("Original_id", original_id) :
                new ObjectParameter("Original_id", typeof(int));
    
            var descrizioneParameter = descrizione != null ?
                new ObjectParameter("Descrizione", descrizione) :
                new ObjectParameter("Descrizione", typeof(string));
    
            var umParameter = um != null ?
                new ObjectParameter("um", um) :
                new ObjectParameter("um", typeof(string));
    
            // prezzoUm is decimal while qta and sconto are float, so the price keeps exact decimal
            // digits and quantity and discount travel as single-precision values.
            var prezzoUmParameter = prezzoUm.HasValue ?
                new ObjectParameter("prezzoUm", prezzoUm) :
                new ObjectParameter("prezzoUm", typeof(decimal));
    
            // The typeof(float) in the null case must match the parameter type the function import
            // declares, or EF rejects the call.
            var qtaParameter = qta.HasValue ?
                new ObjectParameter("qta", qta) :
                new ObjectParameter("qta", typeof(float));
    
            var scontoParameter = sconto.HasValue ?
                new ObjectParameter("sconto", sconto) :
                new ObjectParameter("sconto", typeof(float));
    
            var c_ivaParameter = c_iva.HasValue ?
                new ObjectParameter("c_iva", c_iva) :
                new ObjectParameter("c_iva", typeof(int));
    
            // Procedure and parameter names must match the function import as spelled here; the
            // row's tax code is called c_iva here but cIva in stp_docRows_addNew.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_docRows_updateQuery", original_idParameter, descrizioneParameter, umParameter, prezzoUmParameter, qtaParameter, scontoParameter, c_ivaParameter);
        }
    
        /// <summary>
        /// Reads the rows of one document as RigheDoc entities, tracked with the default AppendOnly
        /// option, so a row already tracked keeps its in-memory values rather than the values just
        /// read.
        /// </summary>
        public virtual ObjectResult<RigheDoc> stp_docRows_getByIdxDoc(Nullable<int> idxDoc)
        {
            var idxDocParameter = idxDoc.HasValue ?
                new ObjectParameter("idxDoc", idxDoc) :
                new ObjectParameter("idxDoc", typeof(int));
    
            // The procedure runs on this call; the ObjectResult can be enumerated only once, so
            // callers that need the rows twice must copy them, for example with ToList.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<RigheDoc>("stp_docRows_getByIdxDoc", idxDocParameter);
        }
    
        /// <summary>
        /// Same query with a caller-chosen merge option: OverwriteChanges refreshes tracked rows
        /// from the database, and NoTracking returns detached copies.
        /// </summary>
        public virtual ObjectResult<RigheDoc> stp_docRows_getByIdxDoc(Nullable<int> idxDoc, MergeOption mergeOption)
        {
            var idxDocParameter = idxDoc.HasValue ?
                new ObjectParameter("idxDoc", idxDoc) :
                new ObjectParameter("idxDoc", typeof(int));
    
            // The merge option goes before the parameters, which is the order the ExecuteFunction
            // overload expects.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<RigheDoc>("stp_docRows_getByIdxDoc", mergeOption, idxDocParameter);
        }
    
        /// <summary>
        /// Deletes a client by key through the procedure and returns the affected-row count; a
        /// Clienti entity tracked here is not removed from the context.
        /// </summary>
        public virtual int stp_clienti_delete(Nullable<int> original_idxCli)
        {
            var original_idxCliParameter = original_idxCli.HasValue ?
                new ObjectParameter("Original_idxCli", original_idxCli) :
                new ObjectParameter("Original_idxCli", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_clienti_delete", original_idxCliParameter);
        }
    
        /// <summary>
        /// Inserts a client from its separate fields; unlike stp_clienti_update it takes no email
        /// or tel, so those values are not passed on insert.
        /// </summary>
        public virtual int stp_clienti_insert(string ragSoc, string sesso, string pOBirth, Nullable<System.DateTime> dOBirth, string p_iva, string c_Fisc, string via, string localita, string cap, string provincia, string pagamento, string note, string idxGruppo)
        {
            var ragSocParameter = ragSoc != null ?
                new ObjectParameter("RagSoc", ragSoc) :
                new ObjectParameter("RagSoc", typeof(string));
    
            var sessoParameter = sesso != null ?
                new ObjectParameter("Sesso", sesso) :
                new ObjectParameter("Sesso", typeof(string));
    
            var pOBirthParameter = pOBirth != null ?
                new ObjectParameter("POBirth", pOBirth) :
                new ObjectParameter("POBirth", typeof(string));
    
            // The birth date travels as DateTime; with no value it becomes a DateTime-typed NULL
            // rather than a default date.
            var dOBirthParameter = dOBirth.HasValue ?
                new ObjectParameter("DOBirth", dOBirth) :
                new ObjectParameter("DOBirth", typeof(System.DateTime));
    
            var p_ivaParameter = p_iva != null ?
                new ObjectParameter("P_iva", p_iva) :
                new ObjectParameter("P_iva", typeof(string));
    
            var c_FiscParameter = c_Fisc != null ?
                new ObjectParameter("C_Fisc", c_Fisc) :
                new ObjectParameter("C_Fisc", typeof(string));
    
            var viaParameter = via != null ?
                new ObjectParameter("Via", via) :
                new ObjectParameter("Via", typeof(string));
    
            var localitaParameter = localita != null ?
                new ObjectParameter("Localita", localita) :
                new ObjectParameter("Localita", typeof(string));
    
            var capParameter = cap != null ?
                new ObjectParameter("Cap", cap) :
                new ObjectParameter("Cap", typeof(string));
    
            var provinciaParameter = provincia != null ?
                new ObjectParameter("Provincia", provincia) :
                new ObjectParameter("Provincia", typeof(string));
    
            var pagamentoParameter = pagamento != null ?
                new ObjectParameter("Pagamento", pagamento) :
                new ObjectParameter("Pagamento", typeof(string));
    
            var noteParameter = note != null ?
                new ObjectParameter("Note", note) :
                new ObjectParameter("Note", typeof(string));
    
            // idxGruppo is a string here, not an int like the other idx keys, and its null case is
            // typed to match.
            var idxGruppoParameter = idxGruppo != null ?
                new ObjectParameter("idxGruppo", idxGruppo) :
                new ObjectParameter("idxGruppo", typeof(string));
    
            // The result is the affected-row count, not the new client key, so a caller needing
            // the key has to read it back separately.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_clienti_insert", ragSocParameter, sessoParameter, pOBirthParameter, dOBirthParameter, p_ivaParameter, c_FiscParameter, viaParameter, localitaParameter, capParameter, provinciaParameter, pagamentoParameter, noteParameter, idxGruppoParameter);
        }
    
        /// <summary>
        /// Updates every client field by key; all sixteen arguments are sent, so passing null for a
        /// field writes NULL unless the procedure skips NULL values.
        /// </summary>
        public virtual int stp_clienti_update(Nullable<int> original_idxCli, string ragSoc, string sesso, string pOBirth, Nullable<System.DateTime> dOBirth, string p_iva, string c_Fisc, string via, string localita, string cap, string provincia, string pagamento, string email, string tel, string note, string idxGruppo)
        {
            // The key parameter is named Original_idxCli, the same name stp_clienti_delete uses
            // for its key.
            var original_idxCliParameter = original_idxCli.HasValue ?
                new ObjectParameter("Original_idxCli", original_idxCli) :
                new ObjectParameter("Original_idxCli", typeof(int));
    
            var ragSocParameter = ragSoc != null ?
                new ObjectParameter("RagSoc", ragSoc) :
                new ObjectParameter("RagSoc", typeof(string));
    
            var sessoParameter = sesso != null ?
                new ObjectParameter("Sesso", sesso) :
                new ObjectParameter("Sesso", typeof(string));
    
            var pOBirthParameter = pOBirth != null ?
                new ObjectParameter("POBirth", pOBirth) :
                new ObjectParameter("POBirth", typeof(string));
    
            var dOBirthParameter = dOBirth.HasValue ?
                new ObjectParameter("DOBirth", dOBirth) :
                new ObjectParameter("DOBirth", typeof(System.DateTime));
    
            var p_ivaParameter = p_iva != null ?
                new ObjectParameter("P_iva", p_iva) :
                new ObjectParameter("P_iva", typeof(string));
    
            var c_FiscParameter = c_Fisc != null ?
                new ObjectParameter("C_Fisc", c_Fisc) :
                new ObjectParameter("C_Fisc", typeof(string));
    
            var viaParameter = via != null ?
                new ObjectParameter("Via", via) :
                new ObjectParameter("Via", typeof(string));
    
            var localitaParameter = localita != null ?
                new ObjectParameter("Localita", localita) :
                new ObjectParameter("Localita", typeof(string));
    
            var capParameter = cap != null ?
                new ObjectParameter("Cap", cap) :
                new ObjectParameter("Cap", typeof(string));
    
            var provinciaParameter = provincia != null ?
                new ObjectParameter("Provincia", provincia) :
                new ObjectParameter("Provincia", typeof(string));
    
            var pagamentoParameter = pagamento != null ?
                new ObjectParameter("Pagamento", pagamento) :
                new ObjectParameter("Pagamento", typeof(string));
    
            // email and tel have parameters only in this update wrapper, not in
            // stp_clienti_insert.
            var emailParameter = email != null ?
                new ObjectParameter("email", email) :
                new ObjectParameter("email", typeof(string));
    
            var telParameter = tel != null ?
                new ObjectParameter("tel", tel) :
                new ObjectParameter("tel", typeof(string));
    
            var noteParameter = note != null ?
                new ObjectParameter("Note", note) :
                new ObjectParameter("Note", typeof(string));
    
            var idxGruppoParameter = idxGruppo != null ?
                new ObjectParameter("idxGruppo", idxGruppo) :
                new ObjectParameter("idxGruppo", typeof(string));
    
            // The call bypasses the change tracker, so a Clienti entity already loaded in this
            // context keeps its old values until it is reloaded or refreshed.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_clienti_update", original_idxCliParameter, ragSocParameter, sessoParameter, pOBirthParameter, dOBirthParameter, p_ivaParameter, c_FiscParameter, viaParameter, localitaParameter, capParameter, provinciaParameter, pagamentoParameter, emailParameter, telParameter, noteParameter, idxGruppoParameter);
        }
    
        /// <summary>
        /// Runs the clone procedure for the document key given; the int returned is the
        /// affected-row count, not the key of any new document.
        /// </summary>
        public virtual int stp_docs_clone(Nullable<int> idxFatt)
        {
            var idxFattParameter = idxFatt.HasValue ?
                new ObjectParameter("IdxFatt", idxFatt) :
                new ObjectParameter("IdxFatt", typeof(int));
    
            // The parameter is named IdxFatt with a capital I, which must match the function
            // import exactly as spelled here.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_docs_clone", idxFattParameter);
        }
    
        /// <summary>
        /// Deletes a document by key and returns the affected-row count. Whether its rows go with
        /// it depends on the procedure or database rules.
        /// </summary>
        public virtual int stp_docs_delete(Nullable<int> original_idxDoc)
        {
            var original_idxDocParameter = original_idxDoc.HasValue ?
                new ObjectParameter("Original_idxDoc", original_idxDoc) :
                new ObjectParameter("Original_idxDoc", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_docs_delete", original_idxDocParameter);
        }
    
        /// <summary>
        /// Reads one document into the stp_docs_getByKey_Result shape; unlike RigheDoc, that type
        /// has no DbSet in this context.
        /// </summary>
        public virtual ObjectResult<stp_docs_getByKey_Result> stp_docs_getByKey(Nullable<int> idxDoc)
        {
            var idxDocParameter = idxDoc.HasValue ?
                new ObjectParameter("idxDoc", idxDoc) :
                new ObjectParameter("idxDoc", typeof(int));
    
            // The result is read once; an empty result means the procedure returned no row for
            // that key.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<stp_docs_getByKey_Result>("stp_docs_getByKey", idxDocParameter);
        }
    
        /// <summary>
        /// Filtered document search with nine optional criteria; each null argument is sent as a
        /// typed NULL, and how a NULL filter is handled is up to the procedure.
        /// </summary>
        public virtual ObjectResult<stp_docs_getFilt_Result> stp_docs_getFilt(Nullable<int> anno, Nullable<int> idxCli, string tipo, string gruppo, string ragSoc, Nullable<System.DateTime> inizio, Nullable<System.DateTime> fine, Nullable<int> aperta, string search)
        {
            // Example: anno 2, every other argument null, sends anno with value 2 and eight typed
            // NULL parameters in the declared order.
            var annoParameter = anno.HasValue ?
                new ObjectParameter("anno", anno) :
                new ObjectParameter("anno", typeof(int));
    
            var idxCliParameter = idxCli.HasValue ?
                new ObjectParameter("idxCli", idxCli) :
                new ObjectParameter("idxCli", typeof(int));
    
            var tipoParameter = tipo != null ?
                new ObjectParameter("tipo", tipo) :
                new ObjectParameter("tipo", typeof(string));
    
            var gruppoParameter = gruppo != null ?
                new ObjectParameter("gruppo", gruppo) :
                new ObjectParameter("gruppo", typeof(string));
    
            var ragSocParameter = ragSoc != null ?
                new ObjectParameter("ragSoc", ragSoc) :
                new ObjectParameter("ragSoc", typeof(string));
    
            // inizio and fine bound a date range and travel as DateTime; either can be NULL
            // independently.
            var inizioParameter = inizio.HasValue ?
                new ObjectParameter("inizio", inizio) :
                new ObjectParameter("inizio", typeof(System.DateTime));
    
            var fineParameter = fine.HasValue ?
                new ObjectParameter("fine", fine) :
                new ObjectParameter("fine", typeof(System.DateTime));
    
            var apertaParameter = aperta.HasValue ?
                new ObjectParameter("aperta", aperta) :
                new ObjectParameter("aperta", typeof(int));
    
            // search is passed as given; any trimming or wildcard handling happens in the
            // procedure.
            var searchParameter = search != null ?
                new ObjectParameter("search", search) :
                new ObjectParameter("search", typeof(string));
    
            // Returns rows of the stp_docs_getFilt_Result type; no MergeOption overload exists
            // here, unlike the wrappers that return RigheDoc, KVPlist, ResGiorn or ResMens.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<stp_docs_getFilt_Result>("stp_docs_getFilt", annoParameter, idxCliParameter, tipoParameter, gruppoParameter, ragSocParameter, inizioParameter, fineParameter, apertaParameter, searchParameter);
        }
    
        /// <summary>
        /// Inserts a document header from year, number, client, type, issue date and withholding;
        /// the int returned is the affected-row count, not the new key.
        /// </summary>
        public virtual int stp_docs_insert(Nullable<int> anno, Nullable<int> num, Nullable<int> idxCli, string tipo, Nullable<System.DateTime> emesso, Nullable<double> ritenuta)
        {
            var annoParameter = anno.HasValue ?
                new ObjectParameter("anno", anno) :
                new ObjectParameter("anno", typeof(int));
    
            var numParameter = num.HasValue ?
                new ObjectParameter("num", num) :
                new ObjectParameter("num", typeof(int));
    
            var idxCliParameter = idxCli.HasValue ?
                new ObjectParameter("idxCli", idxCli) :
                new ObjectParameter("idxCli", typeof(int));
    
            var tipoParameter = tipo != null ?
                new ObjectParameter("tipo", tipo) :
                new ObjectParameter("tipo", typeof(string));
    
            var emessoParameter = emesso.HasValue ?
                new ObjectParameter("emesso", emesso) :
                new ObjectParameter("emesso", typeof(System.DateTime));
    
            // ritenuta travels as double, while the row prices in the docRows procedures travel as
            // decimal.
            var ritenutaParameter = ritenuta.HasValue ?
                new ObjectParameter("ritenuta", ritenuta) :
                new ObjectParameter("ritenuta", typeof(double));
    
            // The procedure runs immediately, outside any SaveChanges call, so its changes do not
            // wait for tracked changes in this context.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_docs_insert", annoParameter, numParameter, idxCliParameter, tipoParameter, emessoParameter, ritenutaParameter);
        }
    
        /// <summary>
        /// Rewrites a document header by key with the same six fields as stp_docs_insert; a null
        /// argument is sent as NULL for that column.
        /// </summary>
        public virtual int stp_docs_update(Nullable<int> original_idxDoc, Nullable<int> anno, Nullable<int> num, Nullable<int> idxCli, string tipo, Nullable<System.DateTime> emesso, Nullable<double> ritenuta)
        {
            var original_idxDocParameter = original_idxDoc.HasValue ?
                new ObjectParameter("Original_idxDoc", original_idxDoc) :
                new ObjectParameter("Original_idxDoc", typeof(int));
    
            var annoParameter = anno.HasValue ?
                new ObjectParameter("anno", anno) :
                new ObjectParameter("anno", typeof(int));
    
            var numParameter = num.HasValue ?
                new ObjectParameter("num", num) :
                new ObjectParameter("num", typeof(int));
    
            var idxCliParameter = idxCli.HasValue ?
                new ObjectParameter("idxCli", idxCli) :
                new ObjectParameter("idxCli", typeof(int));
    
            var tipoParameter = tipo != null ?
                new ObjectParameter("tipo", tipo) :
                new ObjectParameter("tipo", typeof(string));
    
            var emessoParameter = emesso.HasValue ?
                new ObjectParameter("emesso", emesso) :
                new ObjectParameter("emesso", typeof(System.DateTime));
    
            var ritenutaParameter = ritenuta.HasValue ?
                new ObjectParameter("ritenuta", ritenuta) :
                new ObjectParameter("ritenuta", typeof(double));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_docs_update", original_idxDocParameter, annoParameter, numParameter, idxCliParameter, tipoParameter, emessoParameter, ritenutaParameter);
        }
    
        /// <summary>
        /// Adds a row to the document idxDoc; unlike stp_docRows_updateQuery it takes no sconto, so
        /// the discount is not passed when a row is added.
        /// </summary>
        public virtual int stp_docRows_addNew(Nullable<int> idxDoc, string descrizione, string um, Nullable<decimal> prezzoUm, Nullable<float> qta, Nullable<int> cIva)
        {
            var idxDocParameter = idxDoc.HasValue ?
                new ObjectParameter("idxDoc", idxDoc) :
                new ObjectParameter("idxDoc", typeof(int));
    
            var descrizioneParameter = descrizione != null ?
                new ObjectParameter("Descrizione", descrizione) :
                new ObjectParameter("Descrizione", typeof(string));
    
            var umParameter = um != null ?
                new ObjectParameter("um", um) :
                new ObjectParameter("um", typeof(string));
    
            var prezzoUmParameter = prezzoUm.HasValue ?
                new ObjectParameter("prezzoUm", prezzoUm) :
                new ObjectParameter("prezzoUm", typeof(decimal));
    
            var qtaParameter = qta.HasValue ?
                new ObjectParameter("qta", qta) :
                new ObjectParameter("qta", typeof(float));
    
            // The tax-code parameter is cIva here, not c_iva as in stp_docRows_updateQuery; each
            // wrapper must use its own import's spelling.
            var cIvaParameter = cIva.HasValue ?
                new ObjectParameter("cIva", cIva) :
                new ObjectParameter("cIva", typeof(int));
    
            // Returns the affected-row count; a RigheDoc list already read for that document is
            // not refreshed by this call.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_docRows_addNew", idxDocParameter, descrizioneParameter, umParameter, prezzoUmParameter, qtaParameter, cIvaParameter);
        }
    
        /// <summary>
        /// Passes a row key and a document key to the copy procedure; the row's fields are not sent
        /// from here.
        /// </summary>
        public virtual int stp_docRows_copy2doc(Nullable<int> idxDoc, Nullable<int> idxRow)
        {
            var idxDocParameter = idxDoc.HasValue ?
                new ObjectParameter("idxDoc", idxDoc) :
                new ObjectParameter("idxDoc", typeof(int));
    
            var idxRowParameter = idxRow.HasValue ?
                new ObjectParameter("idxRow", idxRow) :
                new ObjectParameter("idxRow", typeof(int));
    
            // Returns the affected-row count. Rows read earlier with stp_docRows_getByIdxDoc are
            // not refreshed by this call.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_docRows_copy2doc", idxDocParameter, idxRowParameter);
        }
    
        /// <summary>
        /// Clone procedure that takes both a document key and a client key, passing the pair to
        /// stp_docs_cloneTemplate in one call.
        /// </summary>
        public virtual int stp_docs_cloneTemplate(Nullable<int> idxFatt, Nullable<int> idxCli)
        {
            var idxFattParameter = idxFatt.HasValue ?
                new ObjectParameter("IdxFatt", idxFatt) :
                new ObjectParameter("IdxFatt", typeof(int));
    
            var idxCliParameter = idxCli.HasValue ?
                new ObjectParameter("idxCli", idxCli) :
                new ObjectParameter("idxCli", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_docs_cloneTemplate", idxFattParameter, idxCliParameter);
        }
    
        /// <summary>
        /// Deletes a tax-rate entry by its code and returns the affected-row count.
        /// </summary>
        public virtual int stp_VAT_deleteQuery(Nullable<int> original_C_iva)
        {
            var original_C_ivaParameter = original_C_iva.HasValue ?
                new ObjectParameter("Original_C_iva", original_C_iva) :
                new ObjectParameter("Original_C_iva", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_VAT_deleteQuery", original_C_ivaParameter);
        }
    
        /// <summary>
        /// Rewrites the rate, description and two flags of one tax-rate entry by code; a null flag
        /// is sent as a bool-typed NULL, not as false.
        /// </summary>
        public virtual int stp_VAT_updateQuery(Nullable<int> original_C_iva, Nullable<double> iva, string descrizione, Nullable<bool> enabled, Nullable<bool> splitPay)
        {
            var original_C_ivaParameter = original_C_iva.HasValue ?
                new ObjectParameter("Original_C_iva", original_C_iva) :
                new ObjectParameter("Original_C_iva", typeof(int));
    
            var ivaParameter = iva.HasValue ?
                new ObjectParameter("iva", iva) :
                new ObjectParameter("iva", typeof(double));
    
            var descrizioneParameter = descrizione != null ?
                new ObjectParameter("descrizione", descrizione) :
                new ObjectParameter("descrizione", typeof(string));
    
            // Nullable bools keep three states: true, false, or a typed NULL when HasValue is
            // false.
            var enabledParameter = enabled.HasValue ?
                new ObjectParameter("enabled", enabled) :
                new ObjectParameter("enabled", typeof(bool));
    
            var splitPayParameter = splitPay.HasValue ?
                new ObjectParameter("splitPay", splitPay) :
                new ObjectParameter("splitPay", typeof(bool));
    
            // Because this bypasses the tracker, a VAT entity loaded in this context keeps its old
            // rate and flags until refreshed.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("stp_VAT_updateQuery", original_C_ivaParameter, ivaParameter, descrizioneParameter, enabledParameter, splitPayParameter);
        }
    
        /// <summary>
        /// Returns list values for a table name, field name and language as KVPlist entities
        /// tracked with the default AppendOnly option.
        /// </summary>
        public virtual ObjectResult<KVPlist> stp_listValues_getValidValuesTrad(string tableName, string fieldName, string lingua)
        {
            var tableNameParameter = tableName != null ?
                new ObjectParameter("TableName", tableName) :
                new ObjectParameter("TableName", typeof(string));
    
            var fieldNameParameter = fieldName != null ?
                new ObjectParameter("FieldName", fieldName) :
                new ObjectParameter("FieldName", typeof(string));
    
            var linguaParameter = lingua != null ?
                new ObjectParameter("Lingua", lingua) :
                new ObjectParameter("Lingua", typeof(string));
    
            // A KVPlist already tracked with the same key keeps its in-memory values, so a second
            // call in one context can miss changes made in the database.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<KVPlist>("stp_listValues_getValidValuesTrad", tableNameParameter, fieldNameParameter, linguaParameter);
        }
    
        /// <summary>
        /// Same lookup with an explicit merge option; OverwriteChanges or NoTracking avoid the
        /// stale values the plain overload can return.
        /// </summary>
        public virtual ObjectResult<KVPlist> stp_listValues_getValidValuesTrad(string tableName, string fieldName, string lingua, MergeOption mergeOption)
        {
            var tableNameParameter = tableName != null ?
                new ObjectParameter("TableName", tableName) :
                new ObjectParameter("TableName", typeof(string));
    
            var fieldNameParameter = fieldName != null ?
                new ObjectParameter("FieldName", fieldName) :
                new ObjectParameter("FieldName", typeof(string));
    
            var linguaParameter = lingua != null ?
                new ObjectParameter("Lingua", lingua) :
                new ObjectParameter("Lingua", typeof(string));
    
            // Parameter names TableName, FieldName and Lingua are capitalised here, unlike most
            // parameters in this context.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<KVPlist>("stp_listValues_getValidValuesTrad", mergeOption, tableNameParameter, fieldNameParameter, linguaParameter);
        }
    
        /// <summary>
        /// Daily and monthly summaries are mapped to entity types. With the default AppendOnly
        /// option, a second call in the same context returns the values tracked from the first
        /// call, not the recalculated ones; MedAPModel therefore calls the overloads that take
        /// a MergeOption, with OverwriteChanges.
        /// </summary>
        public virtual ObjectResult<ResGiorn> stp_ResGiornFilt(Nullable<System.DateTime> inizio, Nullable<System.DateTime> fine)
        {
            // A missing start date becomes a DateTime-typed NULL; how the procedure bounds an open
            // range is decided there.
            var inizioParameter = inizio.HasValue ?
                new ObjectParameter("inizio", inizio) :
                new ObjectParameter("inizio", typeof(System.DateTime));
    
            var fineParameter = fine.HasValue ?
                new ObjectParameter("fine", fine) :
                new ObjectParameter("fine", typeof(System.DateTime));
    
            // Uses the default AppendOnly merge option, with the behaviour described in the
            // summary above.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<ResGiorn>("stp_ResGiornFilt", inizioParameter, fineParameter);
        }
    
        /// <summary>
        /// Pass OverwriteChanges to get recalculated daily totals on repeated calls in one context,
        /// or NoTracking to get detached rows.
        /// </summary>
        public virtual ObjectResult<ResGiorn> stp_ResGiornFilt(Nullable<System.DateTime> inizio, Nullable<System.DateTime> fine, MergeOption mergeOption)
        {
            var inizioParameter = inizio.HasValue ?
                new ObjectParameter("inizio", inizio) :
                new ObjectParameter("inizio", typeof(System.DateTime));
    
            var fineParameter = fine.HasValue ?
                new ObjectParameter("fine", fine) :
                new ObjectParameter("fine", typeof(System.DateTime));
    
            // The merge option is applied as the rows are materialised, so it affects only this
            // call's results.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<ResGiorn>("stp_ResGiornFilt", mergeOption, inizioParameter, fineParameter);
        }
    
        /// <summary>
        /// Monthly counterpart of stp_ResGiornFilt with the same inizio and fine parameters,
        /// returning ResMens entities tracked with AppendOnly.
        /// </summary>
        public virtual ObjectResult<ResMens> stp_ResMensFilt(Nullable<System.DateTime> inizio, Nullable<System.DateTime> fine)
        {
            var inizioParameter = inizio.HasValue ?
                new ObjectParameter("inizio", inizio) :
                new ObjectParameter("inizio", typeof(System.DateTime));
    
            var fineParameter = fine.HasValue ?
                new ObjectParameter("fine", fine) :
                new ObjectParameter("fine", typeof(System.DateTime));
    
            // The rows join this context's tracker; a month already tracked keeps its earlier
            // values on a repeat call.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<ResMens>("stp_ResMensFilt", inizioParameter, fineParameter);
        }
    
        /// <summary>
        /// Pass OverwriteChanges so a repeat call in the same context replaces tracked monthly
        /// totals with the recalculated ones.
        /// </summary>
        public virtual ObjectResult<ResMens> stp_ResMensFilt(Nullable<System.DateTime> inizio, Nullable<System.DateTime> fine, MergeOption mergeOption)
        {
            var inizioParameter = inizio.HasValue ?
                new ObjectParameter("inizio", inizio) :
                new ObjectParameter("inizio", typeof(System.DateTime));
    
            var fineParameter = fine.HasValue ?
                new ObjectParameter("fine", fine) :
                new ObjectParameter("fine", typeof(System.DateTime));
    
            // The ObjectResult can be enumerated only once, and the procedure has already run when
            // this method returns.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<ResMens>("stp_ResMensFilt", mergeOption, inizioParameter, fineParameter);
        }
    }
}

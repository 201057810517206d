namespace MELVAVEL.Utils
{
    /// <summary>
    /// Receipt and report kinds. The Function attribute states for each member whether it is
    /// printed. A new member should set Print explicitly.
    /// </summary>
    public enum TicketFunction
    {
        /// <summary>
        /// None has no Function attribute, so code that reads the attribute has to cope with it
        /// being absent.
        /// </summary>
        None = 0,
        /// <summary>
        /// Scontrino di deposito
        /// </summary>
        [Function(Print = true)]
        DropOff = 1,
        /// <summary>
        /// Scontrino di ritiro/pulito - Raggruppato da consegne
        /// </summary>
        [Function(Print = true)]
        PickUp = 2,
        /// <summary>
        /// Lotti aperti
        /// </summary>
        [Function(Print = true)]
        OpenedLots = 3,
        /// <summary>
        /// Fattura
        /// </summary>
        [Function(Print = false)]
        OpenedLotsInvoice = 4,
        /// <summary>
        /// Scontrino di abbonamenti
        /// </summary>
        [Function(Print = true)]
        Subscriptions = 5,
        /// <summary>
        /// Scontrino di lavanolo
        /// </summary>
        [Function(Print = false)]
        FlatRate = 6,
        /// <summary>
        /// Scontrino prelievo contanti
        /// </summary>
        [Function(Print = true)]
        Withdrawal = 7,
        /// <summary>
        /// Storico lotti annullati
        /// </summary>
        [Function(Print = true)]
        LotsCancellation = 8,
        /// <summary>
        /// Capi situati nella posizione esterna
        /// </summary>
        [Function(Print = false)]
        OutBelt = 9,
        /// <summary>
        /// Capi e valori affidati ai trattamenti.
        /// </summary>
        [Function(Print = false)]
        ExternalTreatment = 10,
        /// <summary>
        /// Chiusura di cassa
        /// </summary>
        [Function(Print = false)]
        CashClosure = 11,
    }
}

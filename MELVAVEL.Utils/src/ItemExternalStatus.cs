using System;

namespace MELVAVEL.Utils
{
    /// <summary>
    /// Backed by Int16, so stored values must stay within the Int16 range. The values are spaced
    /// out: 1xx covers the steps on the way out to the plant and 2xx the ways a lot comes back.
    /// Code that compares ranges depends on this grouping, so a new member should go in the band it
    /// belongs to.
    /// </summary>
    public enum ItemExternalStatus : Int16
    {
        /// <summary>
        /// None means the item is not outsourced. Zero is also the default value of the enum.
        /// </summary>
        None = 0,

        /// <summary>
        /// Status quando viene importato uno shipment dal sito ed il capo può essere accettato dal plant.
        /// </summary>
        ToSend = 100,
        /// <summary>
        /// Status quando viene caricato capo su instradatore, preso in carico dal plant.
        /// </summary>
        ItemConfirmed = 102,
        /// <summary>
        /// Status quando viene caricata l'ultima taglia su instradatore, preso in carico dal plant.
        /// </summary>
        LotConfirmed = 105,
        /// <summary>
        /// Selected sits between the shop-side confirmation states and Sent, which the plant
        /// reports.
        /// </summary>
        Selected = 110,
        /// <summary>
        /// Status quando il plant comunica di aver preso in carico i capi. Vecchio MPGATEWAY_ACCEPTED.
        /// </summary>
        Sent = 120,
        /// <summary>
        /// Status quando il plant comunica di aver caricato il lotto sull'instradatore. Vecchio MPGATEWAY_LOADED.
        /// </summary>
        RemoteLoading = 130,
        /// <summary>
        /// Status quando il lotto rientra dal remoto con cambio di numero lotto (vecchio MPGATEWAY_ASSEMBLED).
        /// </summary>
        Returned = 210,
        /// <summary>
        /// Status quando il lotto rientra dal remoto senza cambio di numero lotto (vecchio MPGATEWAY_ASSEMBLED_NO_LOT).
        /// </summary>
        ReturnedNoBlock = 220,
        /// <summary>
        /// Status quando il lotto rientra dal remoto senza referenze capo (vecchio MPGATEWAY_ASSEMBLED_IMPLICITLY).
        /// NOTA BENE: Il capo viene messo da caricare nel lotto di sostituzione dalla pulizia e aggiunto al lotto in quel momento dalla pulizia.
        /// </summary>
        ReturnedImplicitly = 230,
    }
}

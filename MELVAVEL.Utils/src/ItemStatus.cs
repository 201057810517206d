using System;

namespace MELVAVEL.Utils
{
    /// <summary>
    /// Stored as Int16. From 0 to 10 the values follow the physical path through assembly, chain,
    /// storage and out belt. Priceless and PricelessNotes stand apart at 11 and 12. The final
    /// states start at 99, so a check such as "status below 99" can mean the item is still in the
    /// shop. Renumbering any member breaks values that are already stored.
    /// </summary>
    public enum ItemStatus : Int16
    {
        /// <summary>
        /// Nuovo capo
        /// </summary>
        New = 0,
        /// <summary>
        /// Capo in caricamento conveyor assembly
        /// </summary>
        AssemblyLoading = 1,
        /// <summary>
        /// Capo caricato conveyor assembly
        /// </summary>
        AssemblyLoaded = 2,
        /// <summary>
        /// Capo in scaricamento conveyor assembly
        /// </summary>
        AssemblyUnloading = 3,
        /// <summary>
        /// Capo scaricato conveyor assembly
        /// </summary>
        AssemblyUnloaded = 4,
        /// <summary>
        /// Capo in caricamento chain
        /// </summary>
        ChainLoading = 5,
        /// <summary>
        /// Capo caricato chain
        /// </summary>
        ChainLoaded = 6,
        /// <summary>
        /// Capo in caricamento storage conveyor
        /// </summary>
        StorageLoading = 7,
        /// <summary>
        /// Capo caricato storage conveyor
        /// </summary>
        StorageLoaded = 8,
        /// <summary>
        /// Capo in scaricamento storage conveyor
        /// </summary>
        StorageUnloading = 9,
        /// <summary>
        /// Capo pronto ritiro da esterno conveyor
        /// </summary>
        OutBeltReady = 10,

        /// <summary>
        /// Capo senza associazione di prezzo
        /// </summary>
        Priceless = 11,
        /// <summary>
        /// Capo con note negli articoli(tipo lavorazioni speciali)
        /// </summary>
        PricelessNotes = 12,

        /// <summary>
        /// Capo ritirato
        /// </summary>
        PickedUp = 99,

        /// <summary>
        /// Lotto ritirato
        /// </summary>
        LotPickedUp = 100,

        /// <summary>
        /// Capo annullato
        /// </summary>
        Archived = 199,
    }
}

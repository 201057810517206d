/*
 * Gives each translatable text a fixed numeric key, with an English fallback text stored in a
 * System.ComponentModel DescriptionAttribute. The enum value holds only the number, so the text is
 * read by reflection: the field named by ToString is looked up and its attribute is read. An
 * integer cast that matches no member has no field, because ToString returns its digits, so the
 * lookup finds nothing. Keys are sparse, so they cannot be used as array indices or walked as a
 * continuous range.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace MELVAVEL.Utils
{
    /// <summary>
    /// Questo enumeratore riferisce indirettamente al testo dizionario corretto. <para />
    /// È possibile implementare una traduzione automatica che cambi lingua e traduca i messaggi utilizzando questo enumeratore. 
    /// Nel database esiste una tabella LANGUAGE che riporta la lingua selezionata e il dato UNICODE. 
    /// </summary> 
    public enum TranslationID
    {
        /// <summary>
        /// Every member sets its number explicitly, and that number is the key. Changing a number
        /// points the member at another text, while renaming a member leaves its key unchanged.
        /// Cancel has the lowest key, 15.
        /// </summary>
        [Description("Cancel")]
        Cancel = 15,

        [Description("Payment")]
        Payment = 32,

        [Description("Category")]
        Category = 56,

        [Description("Info")]
        Info = 64,

        [Description("Notes")]
        Notes = 83,

        /// <summary>
        /// The text need not match the member name. ToString gives "Pricelist", while the attribute
        /// gives "Price List", so display code has to read the attribute.
        /// </summary>
        [Description("Price List")]
        Pricelist = 87,

        /// <summary>
        /// Texts keep their exact casing. This one is all lower case, and nothing in the enum
        /// changes that.
        /// </summary>
        [Description("e-mail")]
        Email = 116,

        [Description("Cell phone")]
        CellPhone = 117,

        [Description("Telephone")]
        Telephone = 119,

        [Description("City")]
        City = 125,

        [Description("Address")]
        Address = 127,

        [Description("Name")]
        Name = 129,

        [Description("ID Code")]
        IDCode = 131,

        [Description("Password")]
        Password = 156,

        [Description("Operator")]
        Operator = 159,

        [Description("Group")]
        Group = 192,

        [Description("Customer")]
        Customer = 197,

        [Description("Total")]
        Total = 201,

        [Description("In process")]
        InProcess = 203,

        [Description("Storage")]
        Storage = 205,

        [Description("Location outside conveyor")]
        LocationOutsideConveyor = 214,

        [Description("Price")]
        Price = 219,

        [Description("Confirm")]
        Confirm = 235,

        [Description("Discount")]
        Discount = 238,

        /// <summary>
        /// Lot, NumberOfItems and DropOffDate have the consecutive keys 313, 314 and 315, but
        /// nothing here depends on that order.
        /// </summary>
        [Description("Lot")]
        Lot = 313,

        [Description("Nr. of Items")]
        NumberOfItems = 314,

        [Description("Drop-off date")]
        DropOffDate = 315,

        [Description("Item recorded")]
        ItemRecorded = 355,

        [Description("Item loaded on assembly conveyor")]
        ItemLoadedAssembly = 356,

        [Description("Unloaded from assembly conveyor")]
        UnloadedAssembly = 357,

        [Description("Loaded on loading chain")]
        LoadedChain = 358,

        [Description("Ready outside conveyor")]
        ReadyOutsideConveyor = 359,

        [Description("Loading item on assembly conveyor")]
        LoadingItemAssembly = 374,

        /// <summary>
        /// The member name says unloading, but the text reads "From assembly chain". Lookup goes by
        /// number, so this mismatch does not change which text is returned.
        /// </summary>
        [Description("From assembly chain")]
        UnloadingAssembly = 375,

        [Description("On loading chain")]
        OnLoadingChain = 376,

        [Description("Ready in storage")]
        ReadyInStorage = 377,

        [Description("The data has been saved")]
        DataSaved = 440,

        [Description("Expiration")]
        Expiration = 500,

        [Description("Promotions")]
        Promotions = 506,

        [Description("Complimentary")]
        Complimentary = 548,

        [Description("Subscription Recharging")]
        SubscriptionRecharging = 566,

        [Description("Recharge")]
        Recharge = 606,

        [Description("Outsourcing")]
        Outsourcing = 607,

        [Description("Customer deposit")]
        CustomerDeposit = 641,

        [Description("Close cash register")]
        CloseCashRegister = 673,

        /// <summary>
        /// Cash maps to "Cash register", and CloseCashRegister (673) maps to "Close cash register".
        /// Each is a separate key, and neither text is built from the other.
        /// </summary>
        [Description("Cash register")]
        Cash = 682,

        [Description("Cash in hand")]
        CashInHand = 690,

        [Description("Entry details")]
        EntryDetails = 692,

        [Description("Number of picked up items")]
        ItemsDelivered = 694,

        [Description("Lot payment")]
        LotPayment = 753,

        [Description("Payment due")]
        PaymentDue = 760,

        [Description("Laundry cleaner")]
        LaundryCleaner = 768,

        [Description("Adjustment entries")]
        AdjustmentEntries = 792,

        [Description("Slot")]
        Slot = 820,

        [Description("Item")]
        Item = 944,

        [Description("Picked-up by customer")]
        PickedUpCustomer = 961,

        [Description("Loading in progress on storage conveyor")]
        LoadingInProgressStorage = 962,

        [Description("Unloading in progress from storage conveyor")]
        UnloadingProgressStorage = 963,

        [Description("Item with no price or with deposit")]
        ItemNoPriceOrDeposit = 1019,

        [Description("Item conveyor")]
        ItemConveyor = 1022,

        [Description("Ordered desk pickup")]
        OrderedDeskPickUp = 1050,

        [Description("Subscription")]
        Subscription = 1127,

        [Description("READY")]
        Ready = 1173,

        [Description("WAIT PLEASE")]
        WaitPlease = 1182,

        [Description("VAT")]
        VAT = 1334,

        [Description("Position")]
        Position = 1344,

        [Description("Item with no price reservations or with deposit")]
        ItemNoPriceReservationsOrDeposit = 1390,

        [Description("Refund")]
        Refund = 1441,

        [Description("Subscription refund")]
        SubscriptionRefund = 1443,

        [Description("Anomalies")]
        Anomalies = 1483,

        [Description("Withdrawal")]
        Withdrawal = 1485,

        [Description("Statistics")]
        Statistics = 1587,

        /// <summary>
        /// Storages (1683) is a separate key from Storage (205), so the plural and singular texts
        /// are translated independently.
        /// </summary>
        [Description("Storages")]
        Storages = 1683,

        [Description("Slot status")]
        SlotsStatus = 1696,

        [Description("Daily info")]
        DailyInfo = 1698,

        [Description("Lots and items")]
        LotsAndItems = 1711,

        [Description("Items handled")]
        ItemsHandled = 1712,

        [Description("Daily statement")]
        DailyStatement = 1729,

        [Description("Time frame")]
        TimeFrame = 1730,

        [Description("Lots inwarehouse")]
        LotsInwarehouse = 1731,

        [Description("Incomplete lots")]
        IncompletedLots = 1741,

        [Description("Item returned from Plant with sub-lot")]
        ItemReturnedPlantSubLot = 1767,

        [Description("Item returned from Plant without sub-lot")]
        ItemReturnedPlantNoSubLot = 1768,

        [Description("Item returned from Plant implicitly")]
        ItemReturnedPlantImplicity = 1769,

        [Description("Selected lots")]
        SelectedLots = 1772,

        [Description("Selected Items")]
        SelectedItems = 1773,

        /// <summary>
        /// The text contains the token &lt;#ID1610#&gt;. No member has the number 1610, so the
        /// token cannot be resolved through this enum, and a plain attribute read returns it
        /// unchanged.
        /// </summary>
        [Description("Lot <#ID1610#>")]
        LotCode = 1775,

        [Description("Sale items")]
        SalesItems = 1859,

        [Description("Outside conveyor")]
        OutsideConveyor = 1925,

        /// <summary>
        /// This text starts with a § character and is written in Italian. The attribute returns it
        /// exactly as written.
        /// </summary>
        [Description("§Stato invio capi")]
        ItemsSendStatus = 2052,

        [Description("Sales hourly share")]
        TimeFrameSales = 2071,

        [Description("Drop-off garments")]
        DropOffGarments = 2090,

        [Description("Wrong code")]
        WrongCode = 2098,

        [Description("Customer Barcodes")]
        CustomerBarcodes = 2195,

        [Description("Invoices list")]
        InvoicesList = 2209,

        /// <summary>
        /// One text holds two tokens, &lt;#ID2210#&gt; and &lt;#ID2211#&gt;. Neither number is a
        /// member, and both are just below this key, 2212.
        /// </summary>
        [Description("Item sent to: <#ID2210#> Shipment number: <#ID2211#>")]
        ItemSentShipmentNumber = 2212,

        [Description("Receipt N.")]
        ReceiptNumber = 2220,

        [Description("Processes flow")]
        ProcessesFlow = 2242,

        [Description("Wash cycles")]
        WashCycles = 2298,

        [Description("Payment processed successfully")]
        PaymentProcessedSuccessfully = 2321,

        [Description("Error during data storage")]
        ErrorDuringDataStorage = 2383,

        [Description("Commissions")]
        Commissions = 2394,

        [Description("Proceed?")]
        Proceed = 2406,

        [Description("Restart the application")]
        RestartApplication = 2409,

        [Description("Confirm the operation?")]
        ConfirmOperation = 2410,

        [Description("Total anomalies")]
        TotalAnomalies = 2411,

        [Description("No anomalies to unload")]
        NoAnomaliesUnload = 2413,

        /// <summary>
        /// Keys run without gaps from 2438 to 2478, and the next key is 2481. Casting 2479 or 2480
        /// therefore gives an unnamed value with no text.
        /// </summary>
        [Description("at the price of")]
        AtPriceOf = 2438,

        [Description("DRY CLEAN APP")]
        DryCleanApp = 2439,

        [Description("Activating user")]
        ActivatingUser = 2440,

        [Description("Share")]
        Share = 2441,

        [Description("Subscription credit")]
        SubscriptionCredit = 2442,

        [Description("Customer not found")]
        CustomerNotFound = 2443,

        [Description("Account data")]
        AccountData = 2444,

        [Description("You must indicate at least one garment")]
        MustIndicateAtLeatOneGarment = 2445,

        [Description("Enter number of garments to be dropped off, depending on type")]
        EnterNumbreGarmentsDroppedOffType = 2446,

        [Description("Enter number of garments")]
        EnterNumberGarments = 2447,

        [Description("Your drop-off has been registered. Please go to 24H gate and get access through the QR code to deposit garments.")]
        DropOffRegistered24HAccessQRCode = 2448,

        [Description("Login error")]
        LoginError = 2449,

        [Description("User or password not valid")]
        UserPasswordNotValid = 2450,

        [Description("Error order recovery")]
        ErrorOrderRecovery = 2451,

        [Description("Home")]
        Home = 2452,

        [Description("Your garments in store")]
        GarmentsInStore = 2453,

        [Description("Enter username")]
        EnterUsername = 2454,

        [Description("Enter password")]
        EnterPassword = 2455,

        [Description("picked up")]
        PickedUp = 2456,

        [Description("No order available")]
        NoOrderAvailable = 2457,

        [Description("Pay")]
        Pay = 2458,

        [Description("Payment was cancelled")]
        PaymentCancelled = 2459,

        [Description("Activation")]
        Activation = 2460,

        [Description("Login")]
        Login = 2461,

        [Description("QR Code")]
        QRCode = 2462,

        [Description("Pick-up")]
        PickUp = 2463,

        [Description("Quick pick-up")]
        QuickPickUp = 2464,

        [Description("You can continue using the PAY button or cancel the operation")]
        ContinueUsingPayCancelOperation = 2465,

        /// <summary>
        /// This is a composite format string: {0} and {1} take two name parts, and {2:0.00} takes
        /// an amount with two decimals. String.Format with X, Y and 12.5 gives "Dear X Y, ... the €
        /// 12.50 top-up ...". Under a culture that uses a comma separator, the amount prints as
        /// 12,50. The € sign is part of the text, not of the format.
        /// </summary>
        [Description("Dear {0} {1}, if your confirm this operation you will be redirected to the portal, on which the € {2:0.00} top-up will be carried out.")]
        ConfirmOperationRedirectedPayPalTopUp = 2466,

        [Description("Top-up EUR")]
        TopUpEur = 2467,

        /// <summary>
        /// This has the same shape as 2466 with three arguments in the same order. Only the last
        /// noun changes, from top-up to payment.
        /// </summary>
        [Description("Dear {0} {1}, if your confirm this operation you will be redirected to the portal, on which the € {2:0.00} payment will be carried out.")]
        ConfirmOperationRedirectedPayPalPayment = 2468,

        [Description("You are being redirected to PayPal to proceed with payment.")]
        RedirectedPayPalPayment = 2469,

        [Description("Hold this code up to the reader to use the collection gate")]
        PassCodeBarcodeReaderUse24H = 2470,

        [Description("Your current credit is")]
        CurrentCreditIs = 2471,

        [Description("To collect your garments, you have to pay")]
        CollectGarmentsHaveToPay = 2472,

        [Description("Website")]
        Website = 2473,

        [Description("You get a credit of")]
        GetCreditOf = 2474,

        [Description("Activation failed. Try again later.")]
        ActivationFailedTryAgainLater = 2475,

        [Description("No active subscription.")]
        NoActiveSubscription = 2476,

        [Description("Subscription top-up not available.")]
        SubscriptionTopUpNotAvailable = 2477,

        /// <summary>
        /// This text has four placeholders: {2} is the top-up amount and {3} the amount paid. X, Y,
        /// 20 and 18 give "... the € 20.00 top-up will be carried out by paying € 18.00." Passing
        /// only three arguments, as for 2466, makes String.Format throw FormatException.
        /// </summary>
        [Description("Dear {0} {1}, if your confirm this operation you will be redirected to the portal, on which the € {2:0.00} top-up will be carried out by paying € {3:0.00}.")]
        ConfirmOperationRedirectedPayPalTopUpPaying = 2478,

        [Description("Previously paid")]
        PreviouslyPaid = 2481,

        [Description("Returned goods")]
        ReturnedGoods = 2537,

        [Description("Return subscription")]
        ReturnSubscription = 2538,

        /// <summary>
        /// As with LotCode, the text holds a &lt;#ID2572#&gt; token whose number is not a member of
        /// this enum.
        /// </summary>
        [Description("Lot deposit <#ID2572#>")]
        LotDeposit = 2577,

        [Description("Activation failed, server unreachable. Try again later.")]
        ActivationFailedServerUnreachable = 2578,

        [Description("Activation failed, the codes used for activation have expired or are no longer valid and can be used to activate only one device. Please contact the shop.")]
        ActivationFailedCodesExpired = 2579,

        [Description("Server unreachable. Try again later.")]
        ServerUnreachableTryAgainLater = 2580,

        /// <summary>
        /// PayPal has the highest key, 2586. C# accepts two members with the same number, so a new
        /// member that reused a key would share that entry. ToString on that number could then
        /// return either name, which changes the field whose attribute is read.
        /// </summary>
        [Description("PayPal")]
        PayPal = 2586,
    }
}

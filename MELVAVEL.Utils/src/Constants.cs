using System;

namespace MELVAVEL.Utils
{
    /// <summary>
    /// Holds only compile-time names and values shared by every application of the suite. A const
    /// string or int is copied into each assembly that reads it, so changing a value here takes
    /// effect elsewhere only after those assemblies are rebuilt.
    /// </summary>
    public static class Constants
    {
        #region Applications Name

        /// <summary>
        /// BattistaUni application name
        /// </summary>
        public const String APP_MPBattistaUni = "MPBattistaUni";
        /// <summary>
        /// ConfigUni application name
        /// </summary>
        public const String APP_MPConfig = "MPConfig";
        /// <summary>
        /// ShellUni application name
        /// </summary>
        public const String APP_MPShell = "MPShell";
        /// <summary>
        /// 24hUni application name
        /// </summary>
        public const String APP_MP24H = "MP24H";
        /// <summary>
        /// DryBoxUni application name
        /// </summary>
        public const String APP_MPDryBox = "MPDryBox";
        /// <summary>
        /// TerzistiUni application name
        /// </summary>
        public const String APP_MPTerzisti = "MPTerzisti";
        /// <summary>
        /// OutBelt application name
        /// </summary>
        public const String APP_MPOutBelt = "MPOutBelt";
        /// <summary>
        /// Statistics (console) application name
        /// </summary>
        public const String APP_MPStatistics = "MPStatistics";
        /// <summary>
        /// Communicator (console) application name
        /// </summary>
        public const String APP_MPCommunicator = "MPCommunicator";
        /// <summary>
        /// StdEngine (console) application name
        /// </summary>
        public const String APP_MPEngine = "MPEngine";

        /// <summary>
        /// Service used to register WCF environments
        /// </summary>
        public const String SRV_MELVAVELService = "MELVAVELService";
        /// <summary>
        /// Service used as MPEngine isalive task
        /// </summary>
        public const String SRV_MPEngineService = "MPEngineService";
        /// <summary>
        /// SMS service name
        /// </summary>
        public const String SRV_MPSmsService = "MPSmsService";
        /// <summary>
        /// Service used to read files to be prntet in MpConfiguration database
        /// </summary>
        public const String SRV_MPFolderWatcher = "MPFolderWatcher";

        #endregion

        #region Configuration File

        /// <summary>
        /// Applications mains environments
        /// </summary>
        public const String CONF_GRP_BattistaUni = "battistauni";
        /// <summary>
        /// Environments system settings
        /// </summary>
        public const String CONF_GRP_Automatic = "automatico";
        /// <summary>
        /// Environments fonts settings
        /// </summary>
        public const String CONF_GRP_Fonts = "fonts";

        /// <summary>
        /// Environments ADO.NET connection settings
        /// </summary>
        public const String CONF_SEC_Connection = "connessione";
        /// <summary>
        /// DryCleaning core application settings 
        /// </summary>
        public const String CONF_SEC_General = "general";
        /// <summary>
        /// Laundry data settings 
        /// </summary>
        public const String CONF_SEC_InfoLaundry = "infolaundry";
        /// <summary>
        /// To manage the cash drawering on card reading
        /// </summary>
        public const String CONF_SEC_Cash = "cash";
        /// <summary>
        /// Automatically applied customer's promotions
        /// </summary>
        public const string CONF_SEC_Promotions = "promotions";
        /// <summary>
        /// List of automatically applied discounts at every customer's ticket payment
        /// </summary>
        public const String CONF_SEC_Discounts = "discount";
        /// <summary>
        /// Customers subscription
        /// </summary>
        public const String CONF_SEC_Subscriptions = "abbonamenti";
        /// <summary>
        /// Files FPW settings for data exchange
        /// </summary>
        public const String CONF_SEC_DBFConnection = "connessionedbf";
        /// <summary>
        /// Data DB synchronization settings
        /// </summary>
        public const String CONF_SEC_DataSynchronization = "syncronization";
        /// <summary>
        /// DB SPA notification settings
        /// </summary>
        public const String CONF_SEC_Notifications = "notifications";
        /// <summary>
        /// Fonts settings
        /// </summary>
        public const String CONF_SEC_Font = "font";
        /// <summary>
        /// WCF web services settings
        /// </summary>
        public const string CONF_SEC_WebServices = "webservices";
        /// <summary>
        /// Drop OFF service settings
        /// </summary>
        public const String CONF_SEC_DropOff = "ritirogen";
        /// <summary>
        /// Pick UP service settings
        /// </summary>
        public const String CONF_SEC_PickUp = "consegna";
        /// <summary>
        /// External Treatments service settings
        /// </summary>
        public const String CONF_SEC_ExternalTreatments = "externaltreatments";
        /// <summary>
        /// Lot Anomalies manage settings
        /// </summary>
        public const String CONF_SEC_Anomalies = "anomalie";

        /// <summary>
        /// Network environments addresses
        /// </summary>
        public const String CONF_KEY_Hostname = "hostname";
        /// <summary>
        /// Name of the network environment (IP Address or Hostname) which contains the system configuration
        /// </summary>
        public const String CONF_KEY_AutomaticHostname = "messengerserver";
        /// <summary>
        /// Name of the channel contains inter-process messages
        /// </summary>
        public const String CONF_KEY_MessagesChannelName = "msgchannelname";
        /// <summary>
        /// ID of the operator which comunicate messages
        /// </summary>
        public const String CONF_KEY_MessagesServerID = "msgserverid";
        /// <summary>
        /// Workstation ID of the machine running the environment that read the configuration
        /// </summary>
        public const String CONF_KEY_Wokstation = "workstation";
        /// <summary>
        /// Configuration of DoorDisplay
        /// </summary>
        public const String CONF_KEY_Doors24H = "doordisplays";
        /// <summary>
        /// Name of one entry inside the "doordisplays" list, which is the plural key above.
        /// </summary>
        public const String CONF_KEY_Door24H = "doordisplay";
        /// <summary>
        /// Configuration of DryBoxes
        /// </summary>
        public const String CONF_KEY_DryBoxes = "dryboxes";
        /// <summary>
        /// Name of one entry inside the "dryboxes" list, which is the plural key above.
        /// </summary>
        public const String CONF_KEY_DryBox = "drybox";
        /// <summary>
        /// Network services addressses
        /// </summary>
        public const String CONF_KEY_Services = "services";
        /// <summary>
        /// Name of one entry inside the "services" list, which is the plural key above.
        /// </summary>
        public const String CONF_KEY_Service = "service";
        /// <summary>
        /// Automated system's storages configuration
        /// </summary>
        public const String CONF_KEY_Storages = "storages";
        /// <summary>
        /// Automated system's assemblies configuration
        /// </summary>
        public const String CONF_KEY_Assemblies = "assemblies";
        /// <summary>
        /// Automated system's terminals configuration
        /// </summary>
        public const String CONF_KEY_Panels = "terminals";
        /// <summary>
        /// Automated system's lockers configuration
        /// </summary>
        public const String CONF_KEY_Lockers = "lockers";
        /// <summary>
        /// Single storage (load) point configuration tag for clients machines/tablets (key will contain ID, e.g. stor1)
        /// Single terminal configuration tag for clients terminals (key will contain ID, e.g. term1)
        /// </summary>
        public const String CONF_KEY_Storage = "stor";
        /// <summary>
        /// Prefix for one assembly entry. The assembly ID is appended to it, as in "asse1", in the
        /// same way as "stor1" for storages.
        /// </summary>
        public const String CONF_KEY_Assembly = "asse";
        /// <summary>
        /// Prefix for one terminal entry. The terminal ID is appended to it, as in "term1", as the
        /// summary on the storage key describes.
        /// </summary>
        public const String CONF_KEY_Panel = "term";
        /// <summary>
        /// Single locker configuration tag for services (key will contain ID, e.g. locker1)
        /// </summary>
        public const String CONF_KEY_Locker = "locker";
        /// <summary>
        /// Load point device hardware type
        /// </summary>
        public const String CONF_KEY_ControllerType = "controllertype";
        /// <summary>
        /// Load point device serial port
        /// </summary>
        public const String CONF_KEY_ControllerSerialPort = "serialport";
        /// <summary>
        /// Load point device serial port baud rate
        /// </summary>
        public const String CONF_KEY_ControllerBaudRate = "baudrate";
        /// <summary>
        /// Load point device serial port parity bit
        /// </summary>
        public const String CONF_KEY_ControllerParity = "parity";
        /// <summary>
        /// Load point device serial port data bits
        /// </summary>
        public const String CONF_KEY_ControllerDataBits = "bytesize";
        /// <summary>
        /// Load point device serial port stop bits
        /// </summary>
        public const String CONF_KEY_ControllerStopBits = "stopbits";
        /// <summary>
        /// Load point device network address
        /// </summary>
        public const String CONF_KEY_ControllerNetServer = "netserver";
        /// <summary>
        /// Load point device network port
        /// </summary>
        public const String CONF_KEY_ControllerNetPort = "netport";
        /// <summary>
        /// Load point device working port index, indicates if it's will be 1st or 2nd controller of the same load or unload point
        /// </summary>
        public const String CONF_KEY_PortIndex = "connectedtoport";
        /// <summary>
        /// Automated system's loading points configuration
        /// </summary>
        public const String CONF_KEY_LoadPoints = "loadpoints";
        /// <summary>
        /// Single loadpoint ID (key will contain ID, e.g. loadpoint1)
        /// </summary>
        public const String CONF_KEY_LoadPoint = "loadpoint";
        /// <summary>
        /// Automated system's unloading points configuration
        /// </summary>
        public const String CONF_KEY_UnloadPoints = "unloadpoints";
        /// <summary>
        /// Single unloadpoint ID (key will contain ID, e.g. unloadpoint1)
        /// </summary>
        public const String CONF_KEY_UnloadPoint = "unloadpoint";
        /// <summary>
        /// Directly connected openable doors configuration
        /// </summary>
        public const String CONF_KEY_ExternalDoors = "externaldoors";
        /// <summary>
        /// Single external door device ID
        /// </summary>
        public const String CONF_KEY_ExternalDoor = "externaldoor";
        /// <summary>
        /// Loadpoint, unloadpoint or external doors ID
        /// </summary>
        public const String CONF_KEY_PointID = "pointid";
        /// <summary>
        /// Configuration item Type: load or unloadpoint
        /// </summary>
        public const String CONF_KEY_Type = "type";
        /// <summary>
        /// Configuration item initial status on manager startup
        /// </summary>
        public const String CONF_KEY_InitialStatus = "initialstatus";
        /// <summary>
        /// Configuration item type of the opendoor opening
        /// </summary>
        public const String CONF_KEY_DoorType = "doortype";
        /// <summary>
        /// All storages unload points tag (key will contain the stor id used to refer this unload point)
        /// </summary>
        public const String CONF_KEY_StorageUnloadPoint = "unloadpointstor";
        /// <summary>
        /// All assemblies unload points tag (key will contain the asse id used to refer this unload point)
        /// </summary>
        public const String CONF_KEY_AssemblyUnloadPoint = "unloadpointasse";
        /// <summary>
        /// Workstations configuration
        /// </summary>
        public const String CONF_KEY_WokstationCodeLength = "numcharidwrk";
        /// <summary>
        /// Drop off workstation type identificator
        /// </summary>
        public const String CONF_KEY_DropOffWorkstationCodeType = "idsystype";
        /// <summary>
        /// Drop off workstation code (former "Impianto")
        /// </summary>
        public const String CONF_KEY_DropOffWorkstationCode = "Impianto_Deposito";
        /// <summary>
        /// Is the object configuration is operative
        /// </summary>
        public const String CONF_KEY_Actived = "actived";
        /// <summary>
        /// General purpose object ID
        /// </summary>
        public const String CONF_KEY_ID = "id";
        /// <summary>
        /// Generic device ID
        /// </summary>
        public const String CONF_KEY_DeviceID = "devid";
        /// <summary>
        /// Generic service ID
        /// </summary>
        public const String CONF_KEY_ServiceID = "idservice";
        /// <summary>
        /// Drop off service ID
        /// </summary>
        public const String CONF_KEY_DropOffID = "iddropoff";
        /// <summary>
        /// Pick up service ID
        /// </summary>
        public const String CONF_KEY_PickUpID = "idpickup";
        /// <summary>
        /// ID of the workstation configured for the service
        /// </summary>
        public const String CONF_KEY_LinkedWorkstationIndex = "linkedworkstation";
        /// <summary>
        /// Description of a terminal 
        /// </summary>
        public const String CONF_KEY_Description = "description";
        /// <summary>
        /// Login on local database
        /// </summary>
        public const String CONF_KEY_UserID = "user id";
        /// <summary>
        /// Password on local database
        /// </summary>
        public const String CONF_KEY_Password = "password";
        /// <summary>
        /// Local APP database name
        /// </summary>
        public const String CONF_KEY_InitialCatalog = "initial catalog";
        /// <summary>
        /// ADO.NET connection string keys
        /// </summary>
        public const String CONF_KEY_DataSource = "data source";
        /// <summary>
        /// ADO.NET connection timeout
        /// </summary>
        public const String CONF_KEY_ConnectTimeout = "connect timeout";
        /// <summary>
        /// Number of characters in a lot code
        /// </summary>
        public const String CONF_KEY_LotCodeLength = "lenidlotto";
        /// <summary>
        /// Length of printed ID lot barcodes (barcode ID includes the lot ID code, variable length part of the code usually containing the client's ID customer card code and the check digit)
        /// </summary>
        public const String CONF_KEY_LotBarcodeLength = "lenidlottoprn";
        /// <summary>
        /// Lot barcode Check code type (behind CardCheckCode lang def)
        /// </summary>
        public const String CONF_KEY_LotBarcodeCheck = "lotidcheckcode";
        /// <summary>
        /// Char inserted in the middle of a ctilos 2of5 barcode to make it internationallyy available
        /// </summary>
        public const String CONF_KEY_BarcodeTransCode = "barcodetranscodesp";
        /// <summary>
        /// Length of the body of barcodes compliant with the Codabar standard (https://www.morovia.com/resources/info-barcode-codabar.html)
        /// </summary>
        public const String CONF_KEY_CodabarLength = "codemplen";
        /// <summary>
        /// Used to delete the checksum generated when it is interleaved two of five. Warning this type of barcode can be readed incorrectly
        /// </summary>
        public const String CONF_KEY_ITFCheckDigit = "checkdigit";
        /// <summary>
        /// Algorithm used to generate the barcodes on customer's cards
        /// </summary>
        public const String CONF_KEY_CardCheckCode = "cardcheckcode";
        /// <summary>
        /// Type of the barcode printed on electronic tickets used to recognize clients customers directly at the front desk
        /// </summary>
        public const String CONF_KEY_CustomerBarcode = "customercodebar";
        /// <summary>
        /// Lenght of the body of the barcode printed on electronic tickets used to recognize clients customers directly at the front desk
        /// </summary>
        public const String CONF_KEY_CustomerBarcodeLength = "customercodebarlength";
        /// <summary>
        /// Check digit referred to the attribute CgCustomerBarCode
        /// </summary>
        public const String CONF_KEY_CustomerBarcodeCheckDigit = "customercheckdigit";
        /// <summary>
        /// Length of customer's cards barcodes ID part (variable part also containing the customer card's cart code followed by the check digit)
        /// </summary>
        public const String CONF_KEY_CustomerCardBarcodeIDLength = "customerbarcodeidlen";
        /// <summary>
        /// Length of the customer caed barcode
        /// </summary>
        public const String CONF_KEY_CustomerCodeBarcodeLength = "lencodcliprn";
        /// <summary>
        /// Out kelt position barcodes lengths (DryClean, HangerCode and ZiggyClean), contains the card ID, ticket, lot and garment code (lnCounterID + cgTicketCode + cgLotCode + lnArticlesCount + 5: check digit)
        /// </summary>
        public const String CONF_KEY_OutBeltPositionBarcodeLengths = "outbeltbarcodelen";
        /// <summary>
        /// Item code length
        /// </summary>
        public const String CONF_KEY_ItemCodeLength = "lencapcode";
        /// <summary>
        /// Garment's code alternative lengths (5,10,18)
        /// </summary>
        public const String CONF_KEY_ItemCodeAlternativeLengths = "lencapcodealt";
        /// <summary>
        /// Code of the foreseen depot where garments will be deposited after the cleaning process
        /// </summary>
        public const String CONF_KEY_Depot = "checkpuntofreddo";
        /// <summary>
        /// Depots ID Length
        /// </summary>
        public const String CONF_KEY_DepotCodeLength = "lenpuntofreddo";
        /// <summary>
        /// Length of depots codes on customers cards
        /// </summary>
        public const String CONF_KEY_DepotCodeCardCheck = "checkpfcards";
        /// <summary>
        /// Laundry's configuration
        /// </summary>
        public const String CONF_KEY_LaundryName = "name";
        /// <summary>
        /// The laundry identity keys from here to "telephone" share the section that holds "name".
        /// </summary>
        public const String CONF_KEY_LaundrySociety = "society";
        public const String CONF_KEY_LaundryAddress = "address";
        public const String CONF_KEY_LaundryPostCode = "postcode";
        public const String CONF_KEY_LaundryCity = "city";
        public const String CONF_KEY_LaundryProvince = "province";
        public const String CONF_KEY_LaundryCountry = "country";
        public const String CONF_KEY_LaundryTelephone = "telephone";
        /// <summary>
        /// WebSite address (following http:// protocol sign)
        /// </summary>
        public const String CONF_KEY_LaundryWebSite = "website";
        /// <summary>
        /// Lab ID define in the digital laundry portal
        /// </summary>
        public const String CONF_KEY_LaundryUID = "uid";
        /// <summary>
        /// Paypal email account used to receive payments
        /// </summary>
        public const String CONF_KEY_LaundryPaypalEmail = "paypalemail";
        /// <summary>
        /// Viva Wallet Mode of operation
        /// </summary>
        public const String CONF_KEY_LaundryVivaWalletWebService = "vwwebservices";
        /// <summary>
        /// Viva Wallet API Client ID
        /// </summary>
        public const String CONF_KEY_LaundryVivaWalletClientID = "vwclientid";
        /// <summary>
        /// Viva Wallet API Client Secret
        /// </summary>
        public const String CONF_KEY_LaundryVivaWalletClientSecret = "vwclientsecret";
        /// <summary>
        /// Payment source code client id's account
        /// </summary>
        public const String CONF_KEY_LaundryVivaWalletPaymentSource = "vwpaysource";
        /// <summary>
        /// Color of the payments
        /// </summary>
        public const String CONF_KEY_LaundryVivaWalletColor = "vwcolor";
        /// <summary>
        /// Min payment value
        /// </summary>
        public const String CONF_KEY_LaundryAppMinPayment = "payminvalueapp";
        /// <summary>
        /// Privacy consent disclaimer text
        /// </summary>
        public const String CONF_KEY_LaundryPrivacyPolicy = "privacytext";
        /// <summary>
        /// VAT Number
        /// </summary>
        public const String CONF_KEY_LaundryVATNumber = "piva";
        /// <summary>
        /// Fiscal Code
        /// </summary>
        public const String CONF_KEY_LaundryFiscalCode = "codfis";
        /// <summary>
        /// Bank account IBAN
        /// </summary>
        public const String CONF_KEY_LaundryIBAN = "iban";
        /// <summary>
        /// SIRET of the society
        /// </summary>
        public const String CONF_KEY_LaundrySIRET = "siret";
        /// <summary>
        /// Counter that indicates in which order lots or subscriptions are created
        /// </summary>
        public const String CONF_KEY_OrderNumber = "ordernumber";
        /// <summary>
        /// All days of the week are treated as "fulla" or festive days
        /// </summary>
        public const String CONF_KEY_CloseAllDays = "alldaysclose";
        /// <summary>
        /// Number of days subscriptions gets ready before the actual start of its validity
        /// </summary>
        public const String CONF_KEY_Advance = "advance";
        /// <summary>
        /// How long a production/subscription/readylot notification remains in memory in the case a different user-DB is operating
        /// </summary>
        public const String CONF_KEY_Expiration = "scadenza";
        /// <summary>
        /// DBF connection to MPC activation
        /// </summary>
        public const String CONF_KEY_DBFEnableMPC = "enabledbf";
        /// <summary>
        /// Path of dfb files for MPC route, equal na the applications base path
        /// </summary>
        public const String CONF_KEY_DBFPathMPC = "pathdbfmpc";
        /// <summary>
        /// Flag used if the application will sends SMS throught a external DBF engine
        /// </summary>
        public const String CONF_KEY_DBFEnableSMS = "enabledbfsms";
        /// <summary>
        /// Path of dfb files for SMS route
        /// </summary>
        public const String CONF_KEY_DBFPathSMS = "dbfsmssvc";
        /// <summary>
        /// Enable appllication data synchronization
        /// </summary>
        public const String CONF_KEY_SyncMode = "syncactived";
        /// <summary>
        /// First hour of the programmed data syncrnozation svc time range
        /// </summary>
        public const String CONF_KEY_SyncFromHour = "syncfromhour";
        /// <summary>
        /// Last hour of the programmed data syncrnozation svc time range
        /// </summary>
        public const String CONF_KEY_SyncToHour = "synctohour";
        /// <summary>
        /// The sync switches from here to "syncclientmaster" each turn on one kind of data in the
        /// synchronization section.
        /// </summary>
        public const String CONF_KEY_SyncCustomers = "synccustomers";
        public const String CONF_KEY_SyncLots = "synclots";
        public const String CONF_KEY_SyncPricelists = "syncpricelists";
        public const String CONF_KEY_SyncClientMaster = "syncclientmaster";
        /// <summary>
        /// Timeout for back-office sql commands
        /// </summary>
        public const String CONF_KEY_SyncCommandTimeout = "synccommandtimeout";
        /// <summary>
        /// Cryptogram used on back-office local database and gsvendita.mdb to validate them
        /// </summary>
        public const String CONF_KEY_SyncValidation = "syncvalidation";
        /// <summary>
        /// Disables validation for every database but does not remove validation code
        /// </summary>
        public const String CONF_KEY_SyncValidationEnabled = "syncvalidationenabled";
        /// <summary>
        /// Back-office sync service clients list
        /// </summary>
        public const String CONF_KEY_SyncClientsList = "syncclientslist";
        /// <summary>
        /// More per-kind synchronization switches, used in the same way as "synccustomers" and
        /// "synclots" above.
        /// </summary>
        public const String CONF_KEY_SyncCustomersGroups = "synccustgroups";
        public const String CONF_KEY_SyncCustomersCards = "synccustcards";
        public const String CONF_KEY_SyncPromotions = "syncpromotions";
        /// <summary>
        /// Start or stop sms notifications
        /// </summary>
        public const String CONF_KEY_NotificationEnabled = "customersendinfo";
        /// <summary>
        /// Default state of the client's informations authorization to communicate sms or email notifications
        /// </summary>
        public const String CONF_KEY_NotificationDefault = "customersendinfodefault";
        /// <summary>
        /// Notification type, accepted values:
        /// "MPC" – Physical Messenger with AT Commands
        /// "DBFMPC” – DBF-DLL connection for Messenger ("external" app receves new SMS into DBF file
        /// "3GTC35” – HR15 3G Modem from 3GTelecom
        /// "SMSOFF” – Receives messages in Email format
        /// "EASYSOFT” – Easysoft SMS modem by Registert Sweden
        /// "QWSMS” – QWSMS SMS modem by Quercin
        /// "DBFQW” – DBF File "external" Platform with QWSMS modem
        /// "XPFLAB” – HTTP Route for XPFLab SMS orovider
        /// "SMSTO” – HTTP Route for SMSTO SMS provider
        /// "COVERXXX" HTTP Route for Cover-XXX SMS Providers
        /// </summary>
        public const String CONF_KEY_NotificationType = "notitype";
        /// <summary>
        /// International prefix used to composing the SMS/Whatsapp destination recipient
        /// </summary>
        public const string CONF_KEY_NotificationPhonePrefix = "notiphoneprefix";
        /// <summary>
        /// Notification text keys for the app. The short names differ from the constant names:
        /// QuickTicket maps to "notiappdeptext".
        /// </summary>
        public const String CONF_KEY_NotificationAppText = "notiapptext";
        public const String CONF_KEY_NotificationAppQuickTicketText = "notiappdeptext";
        public const String CONF_KEY_NotificationAppCreditText = "notiappcredittext";
        /// <summary>
        /// Array of readylot codes which will notify sms to the customers
        /// </summary>
        public const String CONF_KEY_NotificationReadyLotsSelection = "notireadylot";
        /// <summary>
        /// Broadcast (0) or list of comma-separated Articles IDs that will provoke the reminder notification (in case SMS ur Email articles filt is activated)
        /// </summary>
        public const String CONF_KEY_NotificationReadyLotsItems = "notigarments";
        /// <summary>
        /// Turns on the article filter that "notigarments" lists the articles for.
        /// </summary>
        public const String CONF_KEY_NotificationArticlesFilterSMSEmail = "notiartfilter";
        /// <summary>
        /// Sends only notifications that have a READY date not more than N days ago
        /// </summary>
        public const String CONF_KEY_NotificationHistoryDays = "notihistory";
        /// <summary>
        /// Sms cnotifications send interval in minutes
        /// </summary>
        public const String CONF_KEY_NotificationInterval = "notinterval";
        /// <summary>
        /// Score rounding mode
        /// </summary>
        public const String CONF_KEY_ScoreRound = "scoreround";
        /// <summary>
        /// List of article codes which will be evaluated for the customers score computing. Leave the attribute empty to evaluate all articles
        /// $ALL$
        /// $CURRENT$ if articlecode is equal this configuration the article be included in the evaluation, $CURRENT$ articlecode will be replaced with the current article's code
        /// </summary>
        public const String CONF_KEY_ScoreArticles = "scorearticles";
        /// <summary>
        /// Automatically expire card with no movements in the last N months (X days in real), by default (empty attribute) the configured value is ignored
        /// </summary>
        public const String CONF_KEY_ExpirationDays = "giorniscadenza";
        /// <summary>
        /// Alternative subscription description
        /// This description will be included into the new subscription when the main pricelist points to another pricelist
        /// </summary>
        public const String CONF_KEY_SubsDescription = "subsdescription";
        /// <summary>
        /// Discount applied to all new subscriptions made
        /// </summary>
        public const String CONF_KEY_SubsDiscount = "subsdiscount";
        /// <summary>
        /// Point to a secondary pricelist even though it is not identified as Subscription Pricelist by the back-callback
        /// A value 0 or -1 indicate that the subscription price is in the main pricelist and no alternative pricelists exist
        /// </summary>
        public const String CONF_KEY_SubsDiscountPercent = "subspercent";
        /// <summary>
        /// Pricelist number that the new subscription is pointing to
        /// </summary>
        public const String CONF_KEY_SubsPricelistID = "subspricelist";
        /// <summary>
        /// If the subscription is monetary-based allow the client to recharge it
        /// </summary>
        public const String CONF_KEY_SubsRechargeable = "subsrechargeable";
        /// <summary>
        /// If the subscription is monetary-based the value allows client to recharge it
        /// </summary>
        public const String CONF_KEY_SubsValue = "subsvalue";
        /// <summary>
        /// Rounding mode used by default. It is kept apart from "scoreround", which applies only to
        /// score computing.
        /// </summary>
        public const String CONF_KEY_DefaultRound = "defaultround";
        /// <summary>
        /// True if window will be full screen
        /// </summary>
        public const String CONF_KEY_Fullscreen = "fullscreen";
        /// <summary>
        /// Type of the system: the attribute indicated how to manage unloadpoints (UnloadPoint_allineato_carico/UnloadPoint_indipendente), with the last option
        /// the load and unload points proceed in a independent manner, no correlaction between them exists. On value allineato_carico
        /// assureas how the unload point position to be correlated with the loadpoint one (they move together)
        /// </summary>
        public const string CONF_KEY_SystemType = "systemtype";
        /// <summary>
        /// Exchange setting for BAM. It sits next to "bamunloadcomplete", which holds the
        /// unload-point message timeout.
        /// </summary>
        public const String CONF_KEY_BAMExchange = "bamexc";
        /// <summary>
        /// Timeout monitor Shell terminat window unload point
        /// </summary>
        public const String CONF_KEY_BAMUnloadMessage = "bamunloadcomplete";
        /// <summary>
        /// Font name used during the MP Search services selection and payment iteframe
        /// </summary>
        public const String CONF_KEY_FontName = "fontname";
        /// <summary>
        /// Font style
        /// </summary>
        public const String CONF_KEY_FontStyle = "fontstyle";
        /// <summary>
        /// Font size
        /// </summary>
        public const String CONF_KEY_FontSize = "fontsize";
        /// <summary>
        /// Font color used during the services selection and payment iteframe
        /// </summary>
        public const String CONF_KEY_ForeColor = "forecolor";
        /// <summary>
        /// The item article will change price following the customer's ticket one in case the latter has defined spots
        /// </summary>
        public const String CONF_KEY_ItemsAlwaysChangePrice = "exprezzacapo";
        /// <summary>
        /// Language code used to manage the lot anomalies
        /// </summary>
        public const String CONF_KEY_LanguageID = "idlanguage";
        /// <summary>
        /// In automatized systems it manages eh garments' defects computed on their controls periodically performed
        /// </summary>
        public const String CONF_KEY_SysLanguageID = "idlanguagesys";
        /// <summary>
        /// Engine enable the anomalies detections
        /// </summary>
        public const String CONF_KEY_EngineAnomalyManage = "anomdbmanage";
        /// <summary>
        /// In the case the system finds anomalies in lots assembled it will set the status of the module as OutOfSevice
        /// </summary>
        public const String CONF_KEY_OutOfServiceOnAnomaly = "outofserviceanomaly";
        /// <summary>
        /// URL address of external system used to verify client customer identity on DropOff delivery requests
        /// </summary>
        public const String CONF_KEY_ExternalAddress = "extaddress";
        /// <summary>
        /// Whitelist used by the external system managing the DropOff delivery requests entered from the QR Code
        /// </summary>
        public const String CONF_KEY_Whitelist = "whitelist";
        /// <summary>
        /// True if the DropOff systems is operating in the laundry
        /// </summary>
        public const String CONF_KEY_DropOffEnabled = "dropoffenabled";
        /// <summary>
        /// DropOff operative mode:
        /// 0 – Disabled
        /// 1 – [Barcodified version] After the laundry receptionist has scanned the printed barcode, automatically prints the ticket
        /// 2 – [MPLabel+Barcode version] After the laundry receptionist has filled all required Customers key and Articles fields, worker’s printing of tickets will  be automatically enabled
        /// </summary>
        public const String CONF_KEY_DropOffMode = "dropoffmode";
        /// <summary>
        /// Show the DropOff app introductive disclaimer at the begin
        /// </summary>
        public const String CONF_KEY_AppDisclaimer = "appdisclaimer";
        /// <summary>
        /// Boolean flag to set if displaying or hidding prices items to customer during the service acceptance
        /// </summary>
        public const String CONF_KEY_AppShowPrice = "appviewprice";
        /// <summary>
        /// Windows display language
        /// </summary>
        public const String CONF_KEY_AppLanguage = "applanguage";
        /// <summary>
        /// If TRUE the operator can’t enter the customers code and must request it to laundy customer directly
        /// </summary>
        public const String CONF_KEY_AppCustomerNotes = "appcustnotes";
        /// <summary>
        /// WCF web service endpoint (without http[s] protocol)
        /// </summary>
        public const String CONF_KEY_Endpoint = "endpoint";
        /// <summary>
        /// WCF web service port
        /// </summary>
        public const String CONF_KEY_PortNumber = "wsportnumber";
        /// <summary>
        /// HTTPS SSL Thumbprint
        /// </summary>
        public const String CONF_KEY_SSLCertThumbprint = "sslthumbprint";
        /// <summary>
        /// Parameters of the MP Search 3D map controls 
        /// </summary>
        public const String CONF_KEY_Metadata = "metadata";
        /// <summary>
        /// Path of the reports
        /// </summary>
        public const String CONF_KEY_ReportsPath = "pathreports";
        /// <summary>
        /// Path of the invoice file
        /// </summary>
        public const String CONF_KEY_InvoicesPath = "pdfbasepath";
        /// <summary>
        /// Manage the EFR treasury's  and SEF system operation, required by Italian authorities as EFR (https://servizi.agenziaentrate.gov.it/Portale/documents/20182/361692/specifiche-XML-registratore-telematico.pdf/f3d28dd5-a7d9-55fc-a9c5-cc3258b9b3ff), computes the X and Z operations
        /// </summary>
        public const String CONF_KEY_EFR = "efrsystem";
        /// <summary>
        /// Treasury's server address used to iterface the fidcal printer and cash drawer with the treasury's servers
        /// </summary>
        public const String CONF_KEY_EFRWebServices = "efrwebservice";
        /// <summary>
        /// Identifier ID of the cash drawer's service used to verify the EFR status of the cash drawer service
        /// </summary>
        public const String CONF_KEY_EFRDeskID = "efrcashid";
        /// <summary>
        /// Tax group definition, available values are (depends on country and laws):
        /// “TaxaDefaultİtalia” (ITA tax rate 22%)
        /// “TaxaDefaultİtaliaBis” (ITA tax rate 21%)
        /// “DefaultFrance” (FRA tax rate)
        /// “IsPortugal” (PRT tax rate)
        /// ”ReducedFrance” (FRA tax reduced rate)
        /// ”FreeFrance” (FRA tax)
        /// </summary>
        public const String CONF_KEY_EFRTaxGroup = "efrtaxgroup";
        /// <summary>
        /// Subservice designed to treat external garments in a laundry
        /// If TRUE, the following holds:
        /// The external garment inputs into the POS are into "Sent for cleaning" state
        /// External garments in "Sent for cleaning" state can't be started or closed
        /// Additional states are added to the registration of ​​external garments: the garments arriving from the external lab switch to “Depot arrived” state, from that moment, the customer can start and close them; to return of the external garments to the external lab, is no more automatic, but the POS operator must first set its state to "Sent to depot"
        /// </summary>
        public const String CONF_KEY_ExternalTreatmentService = "extunattmode";
        /// <summary>
        /// Communication type with the external laundry: database echange, application server RPV or MELVAVEL web service
        /// </summary>
        public const String CONF_KEY_ExternalTreatmentSystemType = "extcommtype";
        /// <summary>
        /// When the External treatment service has the external laundry as addres, this item indicates what status the garment will be setter, different statuses generates a call different reports as the client receipt.
        /// </summary>
        public const String CONF_KEY_ExternalTreatmentSendItemStatus = "extcaptabstatusexp";
        /// <summary>
        /// When the External treatment service has this laundry as addressee
        /// </summary>
        public const String CONF_KEY_ExternalTreatmentReceiveItemStatus = "externaltreatmentscaptabstatus";
        /// <summary>
        /// Manage the Krone/Gesticlean online tickets certification
        /// </summary>
        public const String CONF_KEY_GestiCleanUp = "gesticleanupsys";
        /// <summary>
        /// Gesticlean web service connection
        /// </summary>
        public const String CONF_KEY_GestiCleanUpWebServices = "gcupwebservices";
        /// <summary>
        /// Gesticlean web service login username
        /// </summary>
        public const String CONF_KEY_GestiCleanUpUsername = "gcupusername";
        /// <summary>
        /// Gesticlean web service login password
        /// </summary>
        public const String CONF_KEY_GestiCleanUpPassword = "gcuppassword";
        /// <summary>
        /// Ticket certification to the Krone/Gesticlean service
        /// </summary>
        public const String CONF_KEY_GestiCleanUpTicketReport = "gcuprepx";
        /// <summary>
        /// Cash drawer uncertified operations
        /// </summary>
        public const String CONF_KEY_GestiCleanUpCashReport = "gcupcashrepx";
        /// <summary>
        /// Only for Italy: electronic invoice certification to the Krone/Gesticlean service
        /// </summary>
        public const String CONF_KEY_ElectronicInvoiceReport = "electronicinvoicerepx";
        /// <summary>
        /// POS ID associated with the katiuscia for the certification identification
        /// </summary>
        public const String CONF_KEY_GestiCleanUpPosID = "gcupposid";
        /// <summary>
        /// Workstation ID associated with the katiuscia for the certification identification
        /// </summary>
        public const String CONF_KEY_GestiCleanUpDeskID = "gcupdeskid";
        /// <summary>
        /// Typical laundry service VAT
        /// </summary>
        public const String CONF_KEY_VATRate = "articlesvat";
        /// <summary>
        /// No doubt, says if items cash price ha to be considered with the before VAT value (FALSE) or not (TRUE)
        /// </summary>
        public const String CONF_KEY_ArticlesWithVAT = "articlesinvat";
        /// <summary>
        /// Transactions disabled
        /// </summary>
        public const String CONF_KEY_PaymentSystem = "paymentenabled";
        /// <summary>
        /// Manage POS Devices: TAS, TEF, GESTIONALE_PAGAMENTI
        /// PAXTHF_1001, PAXT1001_1010, PAXTHF_LISA2, PAX_A77, GESTIONALE_PAGAMENTI – TAS Device
        /// SMT_1000, SMT20_1000, SMTHS_1000 – TEF Device
        /// KSAWSAPI – KSA Web Services Device
        /// </summary>
        public const String CONF_KEY_PaymentSystemType = "paymentdevicetype";
        /// <summary>
        /// Payment type associated with the transaction
        /// </summary>
        public const String CONF_KEY_PaymentSystemPaymentType = "paymenttype";
        /// <summary>
        /// Timeout waiting the TAS response
        /// </summary>
        public const String CONF_KEY_PaymentSystemTimeout = "paymenttimeout";
        /// <summary>
        /// Simple txt file keeping the amount of money to be paid
        /// </summary>
        public const String CONF_KEY_PaymentSystemExchangePath = "paymentexcpath";
        /// <summary>
        /// Does the amount of money approved to be paid during a POS transaction is performed must be considered?
        /// </summary>
        public const String CONF_KEY_PaymentSystemPaymentForce = "paymentforce";
        /// <summary>
        /// Specifies a serial port used to connect the POS terminal to the pc
        /// </summary>
        public const String CONF_KEY_PaymentSystemCommunicationType = "paymentcommtype";
        /// <summary>
        /// Specifies a serial port used to connect the POS terminal to the pc
        /// </summary>
        public const String CONF_KEY_PaymentSystemSerialPort = "paymentdeviceport";
        /// <summary>
        /// Ethernet network address of the POS TAS
        /// </summary>
        public const String CONF_KEY_PaymentSystemNetAddress = "paymentnetaddress";
        /// <summary>
        /// Ethernet network port of the POS TAS
        /// </summary>
        public const String CONF_KEY_PaymentSystemNetPort = "paymentnetport";
        /// <summary>
        /// TAS unique identifier
        /// </summary>
        public const String CONF_KEY_PaymentSystemTerminalID = "paymentdevicename";
        /// <summary>
        /// Currency used during the TAS payments
        /// </summary>
        public const String CONF_KEY_PaymentSystemCurrency = "paymentcurrency";
        /// <summary>
        /// Connection, necessita che se TRUE provoca la sostituzione dell’applicazione shell.exe con SngKeyPad.exe in
        /// modo da gestire la chiave d‘interfaccia 99000011 e 9990010 con la tastiera numerica SNG Suite
        /// e non con una tastiera scheda tipo KB_64 di Parsec della serie MK80/MK3000/MK7. Inoltre, abilita
        /// la Shortcut della SngKeypad ad essere eseguita alla partenza
        /// </summary>
        public const String CONF_KEY_SNGProtocol = "sngsuiteconnmethod";
        /// <summary>
        /// Cash drawer interface type (legacy)
        /// </summary>
        public const String CONF_KEY_CashDrawerPort = "cashopenport";
        /// <summary>
        /// Widows applicationsers may store in the account s Registry the command to open the desired cash drawer. The configuration supposes that
        /// Cash opening is managed by Wincom.exe
        /// </summary>
        public const String CONF_KEY_CashDrawerCommand = "cashopencmd";
        /// <summary>
        /// Possible values are: LOCAL – “legacy”, RMT - RPV
        /// </summary>
        public const String CONF_KEY_CashDrawerOnDemand = "cashopenmode";
        /// <summary>
        /// In DropOff envirnments it's the name of the printer used to print laundry bags ans receipts
        /// </summary>
        public const String CONF_KEY_GarmentsPrinter = "ticketgrmtprinter";
        /// <summary>
        /// Name of the fiscal printer use with Windows Printing System, where its name match the actual fiscal printer device
        /// If this name is “standard”, the laundy tickets will also fiscalified
        /// </summary>
        public const String CONF_KEY_FiscalPrinter = "ticketfiscalprinter";
        /// <summary>
        /// Indicates the fiscal printer port type as “O” for LAN cable und “”” for COM (RS232) port
        /// </summary>
        public const String CONF_KEY_FiscalPrinterPortType = "ticketfiscaltype";
        /// <summary>
        /// Network address of the fiscal printer
        /// </summary>
        public const String CONF_KEY_FiscalPrinterTCPAddress = "ticketfiscaltcpaddr";
        /// <summary>
        ///Network port of the fiscal printer
        /// </summary>
        public const String CONF_KEY_FiscalPrinterTCPPort = "ticketfiscaltcpport";
        /// <summary>
        /// If ticketfiscaltcp= 1, indicates the short name of the selected serial port. If no value no fiscal printer will be operative 
        /// </summary>
        public const String CONF_KEY_FiscalPrinterPort = "ticketfiscalport";
        /// <summary>
        /// Fiscal printer will print the positive tickets as negative
        /// </summary>
        public const String CONF_KEY_FiscalPrinterInvoiceAlternative = "ticketfiscalprinteralt";
        /// <summary>
        /// Regime FlatRate - TRUE = FALSE) facItem Price based on the VAT obtained by multiplying the percentage VAT that corresponds to the group associated with particular item VAT, by the selected within
        /// config. facEquazione Sum of the amounts of goods and services, minus any discounts, less that the amount of the VAT for all VAT transparencies on the parcel
        /// Determines the way in which the application controls the consistency of the amount of the bill, ie the sum of receipts and the total amount. When the invoice is printed, the application verifies that the total tax of the transactions applied a VAT rate equal to the amount of VAT calculated according to the method of verification
        /// </summary>
        public const String CONF_KEY_FiscalPrinterFlatRate = "ticketfiscalprinterFR";
        /// <summary>
        /// In DropOff operational environments that have the printed laundry bag, driven to Windows via Printing System, indicates in which order the ticket types are to be printed
        /// </summary>
        public const String CONF_KEY_TicketsOrder = "printticketalternative";
        /// <summary>
        /// The last page of the DropOff laundry bag, a N columns label, will be printed a single time no matter how many customer orders were in the receipt
        /// </summary>
        public const String CONF_KEY_TicketsSinglePrint = "dropoffsingletick";
        /// <summary>
        /// Ticket printing and template keys from here on are read from the same configuration. The
        /// pick-up template has three extra variants with the suffixes _1 to _3.
        /// </summary>
        public const String CONF_KEY_OneTimeCard = "genonetimecard";
        public const String CONF_KEY_TicketsGarments = "ticketgrmtsprint";
        public const String CONF_KEY_TicketsNonFiscal = "ticketprint";
        public const String CONF_KEY_TicketsNonFiscalOrder = "ticketprintorder";
        /// <summary>
        /// Switch for fiscal ticket printing. The next two keys cover the cases of null tickets and
        /// unpaid tickets.
        /// </summary>
        public const String CONF_KEY_TicketsFiscal = "ticketfiscalprint";
        public const String CONF_KEY_TicketsFiscalNull = "fiscalprintnull";
        public const String CONF_KEY_TicketsFiscalNotPaid = "fiscalprintnotpaid";
        public const String CONF_KEY_TicketSubscription = "templateticketsubs";
        public const String CONF_KEY_TicketLotsOpened = "templateticketcash";
        public const String CONF_KEY_TicketDropOff = "templateticket";
        public const String CONF_KEY_TicketDropOffAlternative = "templateticketalt";
        public const String CONF_KEY_TicketPickUp = "templateticketpick";
        /// <summary>
        /// The numbered pick-up templates add the suffix "_1", "_2" or "_3" to
        /// "templateticketpick". A fourth variant needs a new constant.
        /// </summary>
        public const String CONF_KEY_TicketPickUp1 = "templateticketpick_1";
        public const String CONF_KEY_TicketPickUp2 = "templateticketpick_2";
        public const String CONF_KEY_TicketPickUp3 = "templateticketpick_3";
        public const String CONF_KEY_TicketGarments = "templategarments";
        public const String CONF_KEY_TicketGarmentsWitty = "wittytemplate";
        public const String CONF_KEY_TicketGarmentsPort = "ticketgrmtsport";
        /// <summary>
        /// Turn-over currency
        /// </summary>
        public const String CONF_KEY_Currency = "valuta";
        /// <summary>
        /// Unfoseen for Italian invoices, 2(si) or 0(no) md3x:editor:text
        /// </summary>
        public const String CONF_KEY_REARegistration = "iscrizionerea";
        /// <summary>
        /// Second index of the subservice number, foreseen for printed invoices in Italy, md3x:editor:numeric(2,0)
        /// </summary>
        public const String CONF_KEY_REAOffice = "ufficio";
        /// <summary>
        /// Number of the subservice, foreseen for printed invoices in Italy, md3x:editor:numeric(7,0)
        /// </summary>
        public const String CONF_KEY_REANumber = "numerorea";
        /// <summary>
        /// Social capital of the subservice, foreseen for printed invoices in Italy, md3x:editor:numeric(9,2)
        /// </summary>
        public const String CONF_KEY_SocialCapital = "capitalesociale";
        /// <summary>
        /// If 0 the subservice as a single-person ans such it will you be printed in the invoice
        /// </summary>
        public const String CONF_KEY_SingleMember = "sociounico";
        /// <summary>
        /// Subservice liquidation state (required by the Italian Authorities)
        /// </summary>
        public const String CONF_KEY_LiquidationState = "statoliquidazione";
        /// <summary>
        /// Electronic invoice and backup keys. Their names do not follow a single naming pattern,
        /// so search by the string value.
        /// </summary>
        public const String CONF_KEY_TransmittingID = "transmittingid";
        public const String CONF_KEY_InvoiceSuffix = "invoicesuffix";
        public const String CONF_KEY_InvoiceReceiptEmail = "invoicesendemail";
        public const String CONF_KEY_BackupMode = "backupmode";
        /// <summary>
        /// Backup slots are fixed at ten, from "database01" to "database10". Supporting an eleventh
        /// needs a new constant, and the code that reads these slots must change to match.
        /// </summary>
        public const String CONF_KEY_Database01 = "database01";
        public const String CONF_KEY_Database02 = "database02";
        public const String CONF_KEY_Database03 = "database03";
        public const String CONF_KEY_Database04 = "database04";
        public const String CONF_KEY_Database05 = "database05";
        public const String CONF_KEY_Database06 = "database06";
        public const String CONF_KEY_Database07 = "database07";
        public const String CONF_KEY_Database08 = "database08";
        public const String CONF_KEY_Database09 = "database09";
        public const String CONF_KEY_Database10 = "database10";
        /// <summary>
        /// Folder slots "cartella01" to "cartella10" sit beside the ten database slots and have the
        /// same fixed count of ten.
        /// </summary>
        public const String CONF_KEY_Folder01 = "cartella01";
        public const String CONF_KEY_Folder02 = "cartella02";
        public const String CONF_KEY_Folder03 = "cartella03";
        public const String CONF_KEY_Folder04 = "cartella04";
        public const String CONF_KEY_Folder05 = "cartella05";
        public const String CONF_KEY_Folder06 = "cartella06";
        public const String CONF_KEY_Folder07 = "cartella07";
        public const String CONF_KEY_Folder08 = "cartella08";
        public const String CONF_KEY_Folder09 = "cartella09";
        public const String CONF_KEY_Folder10 = "cartella10";
        /// <summary>
        /// To put Help&amp;Offer
        /// </summary>
        public const String CONF_KEY_IconsPath = "pathicons";
        /// <summary>
        /// Media folder path. "mmcpath" below is the audio path and is read separately.
        /// </summary>
        public const String CONF_KEY_MediaPath = "swfpath";
        /// <summary>
        /// If ir does not identify the route automatically, the path where MP Media will find its MS will be read from the Registry
        /// </summary>
        public const String CONF_KEY_AudioPath = "mmcpath";
        /// <summary>
        /// View descriptions of the target of goods shipped by electronic invoice
        /// </summary>
        public const String CONF_KEY_ElectronicInvoicePaymentDetails = "paymentdetails";
        /// <summary>
        /// Paths and switches for printing from files. The error key names what happens to a file
        /// that fails to print.
        /// </summary>
        public const String CONF_KEY_RomposPath = "rompospath";
        public const String CONF_KEY_XKubeFPath = "xkubefpath";
        public const String CONF_KEY_PrintFromFilePath = "printfilepath";
        public const String CONF_KEY_PrintFromFileReport = "templateprintfile";
        public const String CONF_KEY_PrintFromFileError = "printfileerror";
        /// <summary>
        /// Barcode reader settings. The start and end position keys bound the part of a read code
        /// that holds the identifier.
        /// </summary>
        public const String CONF_KEY_BarcodeReaderActived = "barcodeactived";
        public const String CONF_KEY_BarcodeReaderType = "barcodetype";
        public const String CONF_KEY_BarcodeReaderPort = "barcodeport";
        public const String CONF_KEY_BarcodeReaderIdentifierType = "barcodeidtype";
        public const String CONF_KEY_BarcodeReaderIdentifierStartPosition = "barcodeidtypestartpos";
        public const String CONF_KEY_BarcodeReaderIdentifierEndPosition = "barcodeidtypeendpos";
        /// <summary>
        /// "readers" is the list key. The keys that follow configure one card reader in that list.
        /// </summary>
        public const String CONF_KEY_CardReader = "readers";
        public const String CONF_KEY_CardReaderActived = "readeractived";
        public const String CONF_KEY_CardReaderType = "readertype";
        public const String CONF_KEY_CardReaderFunction = "readerfunction";
        public const String CONF_KEY_CardReaderPort = "readerport";
        /// <summary>
        /// Parcel machne's network address
        /// </summary>
        public const String CONF_KEY_ServiceNetAddress = "netaddress";
        /// <summary>
        /// Service checks used by parcel machine entries together with "netaddress".
        /// </summary>
        public const String CONF_KEY_ServiceSystemOperations = "srvnpconn";
        public const String CONF_KEY_ServiceSystemCheck = "srvautchk";
        public const String CONF_KEY_TicketLotsCancellation = "templateticketcancel";
        public const String CONF_KEY_TicketWithdrawalReport = "templatewithdrawal";
        #endregion
        #region Registry Keys
        /// <summary>
        /// On 64-bit Windows, 32-bit processes see HKLM\SOFTWARE through the Wow6432Node view. That
        /// is why both the X86 and X64 roots are kept, and a reader must pick the one that matches
        /// the process bitness.
        /// </summary>
        public const String REG_PATH_BaseX86 = @"HKEY_LOCAL_MACHINE\SOFTWARE\CyvoNor";
        public const String REG_PATH_BaseX64 = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\CyvoNor";

        /// <summary>
        /// Updater root in the same two forms. The version "1.0" is part of the key path, not a
        /// setting.
        /// </summary>
        public const String REG_PATH_UpdaterX86 = @"HKEY_LOCAL_MACHINE\SOFTWARE\QuareRex\VTUpdater\1.0";
        public const String REG_PATH_UpdaterX64 = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\QuareRex\VTUpdater\1.0";

        /// <summary>
        /// Winlogon holds the "Shell" value. The shell keys below name the shell to start and the
        /// value that is restored.
        /// </summary>
        public const String REG_PATH_WinLogon = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon";

        /// <summary>
        /// These are relative subkeys, appended to the base root chosen above. They are not full
        /// registry paths.
        /// </summary>
        public const String REG_PATH_BattistaUni = @"BattistaUni\1.0";
        public const String REG_PATH_Shell = @"Shell\1.0";
        public const String REG_PATH_Door24H = @"24h\1.0";
        public const String REG_PATH_RuntimeDebug = @"RuntimeDebug";
        public const String REG_PATH_Connessione = @"Connessione";

        /// <summary>
        /// Value names stored under the "Connessione" subkey. Several of them match ADO.NET
        /// connection string keywords, including the spaces, such as "Initial Catalog" and "Data
        /// Source".
        /// </summary>
        public const String REG_KEY_NetID = @"NetID";
        public const String REG_KEY_Provider = @"Provider";
        public const String REG_KEY_Password = @"Password";
        public const String REG_KEY_Security = @"Persist Security";
        public const String REG_KEY_UserID = @"User ID";
        public const String REG_KEY_Catalog = @"Initial Catalog";
        public const String REG_KEY_DataSource = @"Data Source";
        public const String REG_KEY_Timeout = @"Connect Timeout";
        public const String REG_KEY_Delay = @"Delay";
        public const String REG_KEY_Shell = @"Shell";
        public const String REG_KEY_MPShell = @"MPShell";
        /// <summary>
        /// Name of the value that keeps the Windows shell, so it can be put back when "MPShell" is
        /// replaced.
        /// </summary>
        public const String REG_KEY_WinShell = @"Original";
        public const String REG_KEY_SkipSQL = "SkipSQL";
        #endregion
        #region Constants
        /// <summary>
        /// LaundryBag full code length on labels and identification barcodes
        /// </summary>
        public const int LEN_LotFullCode = 15;
        /// <summary>
        /// A fixed code length. The generic customer key below is also 10 characters long.
        /// </summary>
        public const int LEN_CustomerCode = 10;
        public const int LEN_SubscriptionCode = 10;
        public const int LEN_ArticleCode = 5;
        public const int LEN_VoucherCode = 10;
        /// <summary>
        /// Length of a Battista card code, which is shorter than the 10-character customer and
        /// subscription codes.
        /// </summary>
        public const int LEN_BattistaCard = 8;
        /// <summary>
        /// Used in the barcode written on client ID cards for attaching a different UID code and the customer phone number
        /// </summary>
        public const int LEN_CustomerBarcodePhoneDigits = 2;
        #endregion
        #region Key Numerics
        /// <summary>
        /// Primary key value of table Customers Anagrafiche in which address an data of ticket and lot generic customer are stored
        /// </summary>
        public const string ENTITY_KEY_GenericCustomer = "9999999999";
        /// <summary>
        /// Primary key value of table Employees in which the supervisor data are stored
        /// </summary>
        public const string ENTITY_KEY_SupervisorEmployee = "0000000000";
        /// <summary>
        /// Fixed employee keys, 10 characters long, kept apart from the supervisor key
        /// "0000000000". A real employee code must never reuse these values.
        /// </summary>
        public const string ENTITY_KEY_UserEmployee = "1000000000";
        public const string ENTITY_KEY_AssistanceEmployee = "1000000001";
        /// <summary>
        /// Primary key value of table VAT Transparencies with the default VAT data
        /// </summary>
        public const int ENTITY_KEY_FiscalTicketNotDefined = 0;
        /// <summary>
        /// 0 marks an accounting transaction with no record assigned. It follows the same rule as
        /// the fiscal ticket key above.
        /// </summary>
        public const int ENTITY_KEY_AccountingTransactionNotDefined = 0;
        /// <summary>
        /// Default pricelist code, on every new ticket accepted by a operator by default the base pricelist will be considered
        /// </summary>
        public const int ENTITY_KEY_PricelistNotDefined = -1;
        /// <summary>
        /// -1 means an out-belt position has no item limit. Any check on the item count must treat
        /// this value apart from the others, before it compares the count.
        /// </summary>
        public const int ENTITY_KEY_OutBeltPositionUnlimitedItems = -1;
        /// <summary>
        /// Field name in large orribz tables containing the archiviation date
        /// </summary>
        public const string ENTITY_KEY_FieldArchiviationDate = "DateArch";
        /// <summary>
        /// Standard position that every unload type have, it's always empty
        /// </summary>
        public const string ENTITY_KEY_StandardOutBeltPositionCode = "EMPTY";
        /// <summary>
        /// Description shown for the standard "EMPTY" position.
        /// </summary>
        public const string ENTITY_KEY_StandardOutBeltPositionDescription = "Standard";
        #endregion
        #region DryClean App
        /// <summary>
        /// DryClean-App: production URL
        /// </summary>
        public const string DryCleanAppHost = "https://elaundry.cyvonor.example";
        /// <summary>
        /// Payload key names sent to the DryClean app. They must match the keys the app expects,
        /// character for character.
        /// </summary>
        public const string DryCleanAppLaundryUIDKey = "key_uidlav";
        public const string DryCleanAppNotificationFlagKey = "key_flag";
        public const string DryCleanAppNotificationTitleKey = "key_title";
        public const string DrycleanAppNotificationBodyKey = "key_body";
        #endregion
        #region WebServices
        /// <summary>
        /// Host name fragment used to recognise Viva Wallet endpoints. It is not a full URL.
        /// </summary>
        public const string VivaWalletHost = "vivapayments";
        #endregion
        #region Networking
        /// <summary>
        /// ID 0 addresses every peer, so a real node must never be given ID 0.
        /// </summary>
        public const int NP_BroadcastID = 0;
        #endregion
        #region Miscellanous
        /// <summary>
        /// First order account of a subscription is initialized to the value of 7, first part of the subscription is created internally, 1-6
        /// are reserved and used to create 5 subscription parts on different pricelists
        /// </summary>
        public const int MISC_DefaultSubscriptionsCount = 5;
        /// <summary>
        /// Italian localization code used for missing languages code on translation
        /// </summary>
        public const string MISC_DefaultLanguage = "00";
        /// <summary>
        /// Return this token in case a translation is not found
        /// </summary>
        public const string MISC_TranslationNotFound = "#ERR_ID";
        /// <summary>
        /// Initial date of computers days
        /// </summary>
        public static readonly DateTime MISC_ZeroDate = new DateTime(1899, 12, 30);
        #endregion
    }
}

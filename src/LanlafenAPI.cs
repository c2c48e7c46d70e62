/*
 * Declares a static bridge from managed plugin code to the native LanlafenAPI.dll, plus a rights
 * helper and an SQL helper. Apart from the DLL name constant and three managed methods, every
 * member is an extern P/Invoke entry. Ids go in as ints or enums. Text comes back in StringBuilder
 * buffers the caller allocates, and lists come back in int or double arrays the caller sizes. Many
 * tasks therefore need a chain of calls: get a count or id first, then fill buffers or act on that
 * id. The managed SEC_GetRight overload expands a flag value into one native right check per set
 * bit, and GetQueryResualt reads the first cell of an SQL result.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;

namespace DotNetPluginCommon
{
    /// <summary>
    /// Holds no state, and every member is static, so each call goes straight to the native library
    /// or the database with no setup in this class.
    /// </summary>
    public class LanlafenAPI
    {
        /// <summary>
        /// DllImport binds lazily, so the Windows loader resolves this file name on the first call
        /// to any extern here. A missing DLL shows up as DllNotFoundException, and a mismatched
        /// name shows up as EntryPointNotFoundException, at that call rather than at startup.
        /// </summary>
        public const string LanlafenAPIDll = "LanlafenAPI.dll";

        /// <summary>
        /// None of these declarations sets CharSet or CallingConvention. Plain string and
        /// StringBuilder parameters therefore marshal as ANSI, calls use the platform default
        /// convention, and bool results are read as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool IsLanlafenInLatinMode();
        /// <summary>
        /// The subsystem enum crosses the boundary as its underlying integer value, so its members
        /// must keep the numbers the native side expects.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool IsSubsystemAvailable(LanlafenSubsystem Subsystem);
        [DllImport(LanlafenAPIDll)]
        public static extern bool IsCurrencyAvailable();
        /// <summary>
        /// Native check for one right position. The managed SEC_GetRight overload near the end
        /// calls this once per set flag bit, so every permission answer it gives comes from here.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool SEC_GetRight(int nSys, int nForm, int nPos);
        /// <summary>
        /// Option names and values are converted to the current ANSI code page. Characters that
        /// page cannot hold are replaced during conversion, so non-Latin option text may not
        /// round-trip.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool UpdateOptionValue([MarshalAs(UnmanagedType.LPStr)] string OptionName, [MarshalAs(UnmanagedType.LPStr)] string OptionValue, bool bUserLevel);
        [DllImport(LanlafenAPIDll)]
        public static extern bool AppendOptionValue([MarshalAs(UnmanagedType.LPStr)] string OptionName, [MarshalAs(UnmanagedType.LPStr)] string OptionValue, bool bUserLevel);
        [DllImport(LanlafenAPIDll)]
        public static extern bool DeleteOption([MarshalAs(UnmanagedType.LPStr)] string OptionName, bool bUserLevel);
        [DllImport(LanlafenAPIDll)]
        public static extern bool DeleteOptionValue([MarshalAs(UnmanagedType.LPStr)] string OptionName, [MarshalAs(UnmanagedType.LPStr)] string OptionValue, bool bUserLevel);
        [DllImport(LanlafenAPIDll)]
        public static extern bool DeleteOptionGroup([MarshalAs(UnmanagedType.LPStr)] string OptionNameStart, bool bUserLevel);
        /// <summary>
        /// Create OptionValue with enough Capacity before the call. The native side writes into a
        /// buffer of that size, and the marshaller copies the text back into the builder
        /// afterwards. The same rule holds for every StringBuilder output in this class.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetOptionValue([MarshalAs(UnmanagedType.LPStr)] string OptionName, bool bUserLevel, [MarshalAs(UnmanagedType.LPStr)] StringBuilder OptionValue);
        /// <summary>
        /// Same buffer rule as GetOptionValue, with nIndex selecting one value of the named option.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetOptionValueAt([MarshalAs(UnmanagedType.LPStr)] string OptionName, bool bUserLevel, int nIndex, [MarshalAs(UnmanagedType.LPStr)] StringBuilder OptionValue);

        /// <summary>
        /// The only declaration here that sends text as UTF-16 (LPWStr). The result comes back
        /// through an ANSI buffer, so size sbSaman before the call.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool ConvertUnicode2Saman([MarshalAs(UnmanagedType.LPWStr)] string strUnicode, [MarshalAs(UnmanagedType.LPStr)] StringBuilder sbSaman);

        /*/////////////////////////////////////////////
			/////////////////// Merchandise Common API 
		/////////////////////////////////////////////*/
        [DllImport(LanlafenAPIDll)]
        public static extern int DoSelectMerchandise(StringBuilder sbName, StringBuilder sbCode, bool bForceNormal, bool bGroupOnly);
        /// <summary>
        /// Id, code and name lookups form round trips. The merchandise ids they produce are the
        /// nMerchId values taken by InsertFactorArticle and the FOM container calls.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetMerchandiseNameFromId(int nMerchId, StringBuilder sbName);
        /// <summary>
        /// MerchCode is sent as ANSI text. The name is written into sbName, which must be
        /// pre-sized.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetMerchandiseNameFromCode([MarshalAs(UnmanagedType.LPStr)] string MerchCode, StringBuilder sbName);
        /// <summary>
        /// Returns a plain int with no separate success flag. Check the result before passing it on
        /// as nMerchId.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int GetMerchandiseIdFromCode([MarshalAs(UnmanagedType.LPStr)] string MerchCode);
        /// <summary>
        /// Reverse of GetMerchandiseIdFromCode, writing the code into a pre-sized sbCode.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetMerchandiseCodeFromId(int nMerchId, StringBuilder sbCode);

        /*//////////////////////////////////////////////////
			/////////////////// Merchandise Stock Room Common API 
		//////////////////////////////////////////////////*/
        [DllImport(LanlafenAPIDll)]
        public static extern int DoSelectStockRoom(StringBuilder sbStockName, out int CabinetId);
        /// <summary>
        /// Cabinets are scoped to a stock room. This call and every cabinet lookup below take the
        /// stock room id alongside the cabinet, and InsertFactorArticle takes both as well.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int DoSelectCabinet(int nStockRoomId, StringBuilder CabinetName);
        /// <summary>
        /// Writes the stock room name into sbStockName. The id usually comes from DoSelectStockRoom
        /// or one of the IdFrom lookups.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetStockRoomNameFromId(int nStockId, StringBuilder sbStockName);
        /// <summary>
        /// Code-to-id lookup. StockCode is converted to ANSI on the way in.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int GetStockRoomIdFromCode([MarshalAs(UnmanagedType.LPStr)] string StockCode);
        /// <summary>
        /// Id-to-code counterpart of GetStockRoomIdFromCode, writing into a pre-sized sbCode.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetStockRoomCodeFromId(int nStockId, StringBuilder sbCode);
        /// <summary>
        /// Name-to-id lookup. Non-ANSI characters in StockName are replaced during conversion,
        /// which can change what the native side matches.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int GetStockRoomIdFromName([MarshalAs(UnmanagedType.LPStr)] string StockName);
        /// <summary>
        /// Needs both nStockId and nCabinetId, because a cabinet id alone is not passed anywhere
        /// without its stock room.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetCabinetNameFromId(int nStockId, int nCabinetId, StringBuilder sbCabinetName);
        /// <summary>
        /// Cabinet code lookup within the given stock room.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int GetCabinetIdFromCode(int nStockId, [MarshalAs(UnmanagedType.LPStr)] string CabinetCode);
        /// <summary>
        /// Cabinet name lookup within the given stock room.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int GetCabinetIdFromName(int nStockId, [MarshalAs(UnmanagedType.LPStr)] string CabinetName);
        /// <summary>
        /// Writes the cabinet code for the stock room and cabinet pair into sbCabinetCode.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetCabinetCodeFromId(int nStockId, int nCabinetId, StringBuilder sbCabinetCode);

        /*//////////////////////////////////////////////////
			/////////////////// Currency Common API 
		//////////////////////////////////////////////////*/
        [DllImport(LanlafenAPIDll)]
        public static extern int GetCurrencyId(int nIndex);
        /// <summary>
        /// Currency ids come either from index-based enumeration with GetCurrencyId or from
        /// GetCurrencyIdFromName.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetCurrencyNameFromId(int nCurrencyId, StringBuilder sbCurrencyName);
        /// <summary>
        /// strCurrencyName is converted to ANSI, so names with characters outside the code page may
        /// not match.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int GetCurrencyIdFromName([MarshalAs(UnmanagedType.LPStr)] string strCurrencyName);
        /// <summary>
        /// The returned double is the value SetFactorCurrency expects in its CurrencyRate argument,
        /// which takes both the id and the rate.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern double GetCurrencyRate(int nCurrencyId);

        /*//////////////////////////////////////////////////
			/////////////////// Customer Common API 
		//////////////////////////////////////////////////*/
        [DllImport(LanlafenAPIDll)]
        public static extern int DoSelectCustomer(CustomerType ctType, bool bNot, StringBuilder sbCustomerName, StringBuilder sbCustomerAcc);
        /// <summary>
        /// The customer id is the int that DoSelectCustomer returns. The selected name and account
        /// also come back through its two buffers.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetCustomerNameFromId(int nCustomerId, StringBuilder sbName);

        /*//////////////////////////////////////////////////
			/////////////////// Account Common API 
		//////////////////////////////////////////////////*/
        [DllImport(LanlafenAPIDll)]
        public static extern int DoSelectAccount(AccountType nType, bool bUsable, StringBuilder sbAccountName, StringBuilder sbAccountCode);
        /// <summary>
        /// Fills both name and code buffers in one call, so both must be pre-sized.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetAccountInfo(int nAccountId, StringBuilder sbAccountName, StringBuilder sbCode);
        /// <summary>
        /// Same two-buffer pattern as GetAccountInfo. The id matches the FAccountId argument of
        /// SetFactorSPAccount.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetFAccountInfo(int nAccountId, StringBuilder sbName, StringBuilder sbCode);
        /// <summary>
        /// Same two-buffer pattern. nCCId matches the CCId argument of SetFactorSPAccount.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetCostCenterInfo(int nCCId, StringBuilder sbName, StringBuilder sbCode);
        /// <summary>
        /// Same two-buffer pattern. nProjectId matches the PrjId argument of SetFactorSPAccount.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetProjectInfo(int nProjectId, StringBuilder sbName, StringBuilder sbCode);

        /*//////////////////////////////////////////////////
			/////////////////// Factor Common API 
		//////////////////////////////////////////////////*/
        [DllImport(LanlafenAPIDll)]
        public static extern int CreateFactor(FactorType FactorType, ref int nFactorNo, int nCustomerId);
        /// <summary>
        /// nFactorId is the id CreateFactor returns. CreateFactor takes nFactorNo by ref, so the
        /// number can change during the call and should be read back afterwards. The date goes in
        /// as ANSI text in the layout the parameter name spells out.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool SetFactorDate(int nFactorId, [MarshalAs(UnmanagedType.LPStr)] string strYYYY_MM_DD);
        /// <summary>
        /// Takes the rate explicitly rather than looking it up, so pass GetCurrencyRate's result to
        /// use the current rate.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool SetFactorCurrency(int nFactorId, int nCurrencyId, double CurrencyRate);
        /// <summary>
        /// String overload: ArticleDesc is converted to ANSI by the marshaller.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool InsertFactorArticle(int nFactorId, int nMerchId, int nStockId, int nCabinetId, double fAmount, double fUnitPrice, [MarshalAs(UnmanagedType.LPStr)] string ArticleDesc);
        /// <summary>
        /// Byte overload: the array is passed as raw bytes with no conversion. The caller chooses
        /// the encoding and must include any terminator the native side needs. This lets text
        /// outside the ANSI code page reach the factor.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool InsertFactorArticle(int nFactorId, int nMerchId, int nStockId, int nCabinetId, double fAmount, double fUnitPrice, byte[] ArticleDesc);
        /// <summary>
        /// Four ids in a fixed order (account, F-account, cost centre, project), all plain ints. A
        /// swapped argument compiles silently.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool SetFactorSPAccount(int nFactorId, int AccountId, int FAccountId, int CCId, int PrjId);

        /// <summary>
        /// Parameters marshals as an array of ANSI string pointers. The native side gets no length
        /// except ParametersCount, so the two must agree.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool DoShowDialog(LanlafenDialog nDialogId, int ParametersCount, string[] Parameters);

        /// <summary>
        /// The user id returned here is what IsAdmin, Dashboard_GetUserPageCount, Dashboard_AddPage
        /// and the Dashboard option calls take as nUserId.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int GetLoggedOnUserId();
        /// <summary>
        /// Writes the user name into a pre-sized builder.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetLoggedOnUserName(StringBuilder sbUserName);
        /// <summary>
        /// Typically called as IsAdmin(GetLoggedOnUserId()) for the current user.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool IsAdmin(int nUserId);
        /// <summary>
        /// Every StringBuilder here is an output buffer that must be pre-sized. The account, cost
        /// centre, F-account and project ids come back as text, so parse them before passing them
        /// to int-taking calls.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool DoSelAccount(StringBuilder lpszAccId, StringBuilder lpszAccCode, StringBuilder lpszAccName, StringBuilder lpszCCId, StringBuilder lpszCCCode, StringBuilder lpszCCName, StringBuilder lpszFAccId, StringBuilder lpszFAccCode, StringBuilder lpszFAccName, StringBuilder lpszPrjId, StringBuilder lpszPrjCode, StringBuilder lpszPrjName, bool bUsableAccs, bool bEnforceRelations, int nW1, int nW2, int nSearchFromStart, bool bReadOnly, bool bSetTimer, SP_ACC_ID spCode, COST_ACC_TYPE catType, SP_GROUP_ID grpId, bool bNotifyAccChange, bool bDisableInitAccItems, StringBuilder sbCaption, int nObject);

        /// <summary>
        /// Name-based merchandise lookup, with the same ANSI conversion caveat as the other name
        /// lookups.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int GetMerchandiseIdFromName([MarshalAs(UnmanagedType.LPStr)] string MerchName);
        /// <summary>
        /// First link of an invoice-to-bill-of-lading chain. Feed the id into
        /// FOM_GetBLIdFromInvoiceId.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_GetInvoiceIdFromInvoiceNo([MarshalAs(UnmanagedType.LPStr)] string InvoiceNo);
        /// <summary>
        /// Maps an invoice id to a bill of lading id, the BLId used by the container and article
        /// calls below.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_GetBLIdFromInvoiceId(int InvoiceId);
        /// <summary>
        /// Container number to id. The reverse lookup is FOM_GetContainerNoFromContainerId.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_GetContainerIdFromContainerNo([MarshalAs(UnmanagedType.LPStr)] string ContainerNo);

        /// <summary>
        /// Writes the container number into sbContainerNo.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool FOM_GetContainerNoFromContainerId(int nContainerId, System.Text.StringBuilder sbContainerNo);

        /// <summary>
        /// nContainerTypeId comes from FOM_GetNthContainerTypeId, after FOM_GetContainerTypesCount
        /// gives the range of n.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_CreateContainer([MarshalAs(UnmanagedType.LPStr)] string ContainerNo, int nContainerTypeId);

        /// <summary>
        /// Check association before FOM_AssociateContainer when the same pair may already be
        /// linked.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool FOM_IsContainerAssociated(int ContainerId, int BLId);
        /// <summary>
        /// Links a container id with a bill of lading id.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool FOM_AssociateContainer(int ContainerId, int BLId);
        /// <summary>
        /// Finds the bill of lading article for a merchandise id.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_GetBLArticleIdFromMerchId(int BLId, int MerchId);
        /// <summary>
        /// n-th lookup: step n to enumerate kits containing the merchandise.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int GetNthKitIdContainingMerchId(int MerchId, int n);
        /// <summary>
        /// n-th lookup: step n to enumerate box ids in a container.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_GetNthBoxId(int ContainerId, int n);
        /// <summary>
        /// Argument order is container, box, BL, merch, kit. FOM_CNGetMaxAssignableAmount below
        /// uses container, box, kit, merch, BL instead. All are ints, so mixing the orders compiles
        /// without error.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_GetCNArticleIdFromBLMerchKit(int ContainerId, int BoxId, int BLId, int MerchId, int KitId);
        /// <summary>
        /// Amount of one bill of lading article, as a double.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern double FOM_GetBLArticleAmount(int BLId, int BLArticleId);
        /// <summary>
        /// Returns an int, while FOM_GetCNArticleAmount returns a double for the same article, so
        /// compare the two with care.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_GetSerialedAmountOfCNArticle(int ContainerId, int CNArticleId);
        /// <summary>
        /// Article amount as a double.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern double FOM_GetCNArticleAmount(int ContainerId, int CNArticleId);
        /// <summary>
        /// Kit and BL positions are swapped relative to FOM_InsertCNArticle and
        /// FOM_SetCNArticleAmount.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern double FOM_CNGetMaxAssignableAmount(int ContainerId, int BoxId, int KitId, int MerchId, int BLId);
        /// <summary>
        /// Returns the new container-article id, which FOM_AppendSerialNo takes as nCNArticleId.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_InsertCNArticle(int ContainerId, int BoxId, int BLId, int MerchId, int KitId, double fAmount);
        /// <summary>
        /// Same key order as FOM_InsertCNArticle, but returns a bool rather than an id.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool FOM_SetCNArticleAmount(int nContainerId, int nBoxId, int nBLId, int nMerchId, int nKitId, double fAmount);
        /// <summary>
        /// Check a serial before FOM_AppendSerialNo to avoid reusing it within the given container
        /// and merchandise.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool FOM_IsSerialInUse([MarshalAs(UnmanagedType.LPStr)] string SerialNumber, int nContainerId, int nMerchId);
        /// <summary>
        /// String overload: Description is converted to ANSI.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_AppendSerialNo(int nContainerId, int nCNArticleId, [MarshalAs(UnmanagedType.LPStr)] string SerialNumber, [MarshalAs(UnmanagedType.LPStr)] string Description);
        /// <summary>
        /// Byte overload: baDescription is passed as raw bytes, so the caller controls encoding and
        /// termination.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_AppendSerialNo(int nContainerId, int nCNArticleId, [MarshalAs(UnmanagedType.LPStr)] string SerialNumber, byte[] baDescription);

        /// <summary>
        /// Barcode text is sent as ANSI. The result is a merchandise id.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int GetMerchandiseIdFromBarcode([MarshalAs(UnmanagedType.LPStr)] string Barcode);
        /// <summary>
        /// Writes the bill of lading number into sbBLNo.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool FOM_GetBLNoFromBLId(int nBLId, StringBuilder sbBLNo);
        /// <summary>
        /// BLNo has no MarshalAs attribute but still marshals as ANSI under the default CharSet.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_GetBLIdFromBLNo(String BLNo);
        /// <summary>
        /// The count bounds n for FOM_GetNthContainerTypeId.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_GetContainerTypesCount();
        /// <summary>
        /// n-th container type id, within the range given by FOM_GetContainerTypesCount.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_GetNthContainerTypeId(int n);
        /// <summary>
        /// Writes the container type name into a pre-sized builder.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool FOM_GetContainerTypeName(int nContainerTypeId, StringBuilder sbContainerTypeName);

        /// <summary>
        /// Selection calls return the chosen id and write its number into the buffer.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int DoSelectProforma(StringBuilder sbPFNo);
        /// <summary>
        /// Returns the selected bill of lading id and writes its number into sbBLNo.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int DoSelectBillOfLading(StringBuilder sbBLNo);
        /// <summary>
        /// Returns the selected container id and writes its number into sbContainerNo.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int DoSelectContainer(StringBuilder sbContainerNo);
        /// <summary>
        /// Enumerates bill of lading ids under a proforma by stepping n.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_GetNthBLId(int nProformaId, int n);

        /*
		 * Only For Dashboard
		 */
        [DllImport(LanlafenAPIDll)]
        public static extern bool IsDashboardSystemAvailable();

        /// <summary>
        /// FileName marshals as ANSI under the default CharSet, so paths with characters outside
        /// the code page may not reach the native side intact.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int Dashboard_InstallLibary(string FileName);
        /// <summary>
        /// Takes the same file name used for Dashboard_InstallLibary.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_UnInstallLibary(string FileName);
        /// <summary>
        /// Returns an int widget id, which Dashboard_UnInstallWidget and Dashboard_AddWidget take.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int Dashboard_InstallWidget(string FileName, string ClassName, string WidgetName);
        /// <summary>
        /// Removes an installed widget by the id Dashboard_InstallWidget returned.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_UnInstallWidget(int nWidgetId);
        /// <summary>
        /// Call this first and allocate an int[] of at least this length. Dashboard_GetUserPages
        /// receives no length and writes into the array as given.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int Dashboard_GetUserPageCount(int nUserId);
        /// <summary>
        /// Fills IdArray with page ids. The array must be sized from Dashboard_GetUserPageCount.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_GetUserPages(int nUserId, [MarshalAs(UnmanagedType.LPArray)] int[] IdArray);
        /// <summary>
        /// Writes the title of a page id from Dashboard_GetUserPages into sbPageTitle.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_GetPageTitle(int nPageId, StringBuilder sbPageTitle);
        /// <summary>
        /// PageTitle is plain string input, marshalled as ANSI.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_SetPageTitle(int nPageId, string PageTitle);
        /// <summary>
        /// Count for sizing the array passed to Dashboard_GetRegisteredLibraries.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int Dashboard_GetRegisteredLibrariesCount();
        /// <summary>
        /// Fills a caller-sized int[]. Its length must come from
        /// Dashboard_GetRegisteredLibrariesCount.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_GetRegisteredLibraries([MarshalAs(UnmanagedType.LPArray)] int[] IdArray);
        /// <summary>
        /// Writes the file name of a registered library id into sbFileName.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_GetLibFileName(int nId, StringBuilder sbFileName);
        /// <summary>
        /// Count for sizing the array passed to Dashboard_GetRegisteredWidgets.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int Dashboard_GetRegisteredWidgetsCount();
        /// <summary>
        /// Fills a caller-sized int[]. Its length must come from
        /// Dashboard_GetRegisteredWidgetsCount.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_GetRegisteredWidgets([MarshalAs(UnmanagedType.LPArray)] int[] IdArray);
        /// <summary>
        /// Fills two pre-sized buffers for one widget id.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_GetWidgetInfo(int nWidgetId, StringBuilder sbFileName, StringBuilder sbClassLibrary);

        /// <summary>
        /// Places a widget on a page with integer position and size. The returned page-widget id is
        /// what the rect calls and Dashboard_GetPageWidgetWidgetId take.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int Dashboard_AddWidget(int nPageId, int nWidgetId, int nXpos, int nYpos, int nWidth, int nHeight);
        /// <summary>
        /// Rectangle is four ints (X, Y, Width, Height), passed by reference so the native side can
        /// write the stored position and size into rc.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_GetPageWidgetRect(int nPageWidgetId, ref Rectangle rc);
        /// <summary>
        /// Takes the four values separately, in the same order as Dashboard_AddWidget.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_SetPageWidgetRect(int nPageWidgetId, int nXpos, int nYpos, int nWidth, int nHeight);
        /// <summary>
        /// Removes a widget from a page by id.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_RemoveWidget(int nDWidgetId);
        /// <summary>
        /// Count for sizing the array passed to Dashboard_GetPageWidgets.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int Dashboard_GetPageWidgetsCount(int nPageId);
        /// <summary>
        /// Fills page-widget ids into a caller-sized array.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_GetPageWidgets(int nPageId, [MarshalAs(UnmanagedType.LPArray)] int[] IdArray);
        /// <summary>
        /// Maps a page-widget id back to the installed widget id.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int Dashboard_GetPageWidgetWidgetId(int nPageWidgetId);

        /// <summary>
        /// Returns the new page id for the given user.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int Dashboard_AddPage(int nUserId, string PageTitle);
        /// <summary>
        /// Removes a page by the id Dashboard_AddPage or Dashboard_GetUserPages supplied.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_RemovePage(int nPageId);

        /// <summary>
        /// Returns nothing and writes the connection string into the buffer. The text can be passed
        /// as ConnectionStr to GetQueryResualt.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern void GetWorkspaceConnectionStr(StringBuilder sbConnectionStr);
        /// <summary>
        /// Same void-with-buffer pattern as GetWorkspaceConnectionStr.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern void GetSysConnectionStr(StringBuilder sbConnectionStr);

        [DllImport(LanlafenAPIDll)]
        public static extern double Tmp_GetNetProfit();

        //
        //		AncestorsArray:     [in]  An Integer Specifying this Item's Popup ancestors
        //		IdArray:            [out] An array to save the IDs in.
        // Returns
        //	nRetVal:            
        //		== 0 -> menu at the end of AncestorsArray not found.
        //		int > 0 -> Number of Items in AncestorsArray[AncestorsArray.GetLength(0)]
        //
        [DllImport(LanlafenAPIDll)]
        public static extern int MainMenu_Parse(int nAncestorsCount, [MarshalAs(UnmanagedType.LPArray)] int[] AncestorsArray, [MarshalAs(UnmanagedType.LPArray)] int[] IdArray);
        //
        // nPos is from 0 to Number returned from MainMenu_Parse(...)
        //
        // nRetVal is zero if an error occures or the required item is not found.
        // Possible Errors are:
        //	AncestorsArry is not defined. Null or empty.
        //	AncestorsArray contains an element which it's not a "POPUP" element.
        //	nPos is out of range.
        //
        // Other wise returns the ID of the required item, which is a valid "MENUITEM" or a valid "POPUP" element.
        [DllImport(LanlafenAPIDll)]
        public static extern int MainMenu_GetItemInfo(int nAncestorsCount, [MarshalAs(UnmanagedType.LPArray)] int[] AncestorsArray, int nPos, StringBuilder sbItemText);

        //
        //		uId:			[in] Possibile values are 1 onward. WM_COMMAND value.
        [DllImport(LanlafenAPIDll)]
        public static extern bool MainMenu_RunCommand(int uId);

        //
        //		<returnVal> = 0 		: Means failed to retrieve ID.
        //		<returnVal> = 1,2 		: Means invalid menu which is not accepted by DotNetPlugin.
        //		<returnVal> = 3 		: The main form is opened.
        //		<returnVal> > 3 		: this is ID;
        //
        [DllImport(LanlafenAPIDll)]
        public static extern int MainMenu_GetActiveMenuResourceId();
        /// <summary>
        /// Text counterpart of MainMenu_GetActiveMenuResourceId, written into a pre-sized builder.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool MainMenu_GetActiveMenuName(StringBuilder sbMenuName);

        /*
		 *	FOM_GetPathMapInfo()-> retrieves an array of station Id and location details.
		 *
		 *	INPUTS:
		 *		nPathId:		[in] is the ID of the path.
		 * 		sbGeoPairSet:	[out] is a buffer where the result can be stored. 
		 *
		 *	OUTPUT:
		 *		sbGeoPairSet:	returns an array like:
		 * 			STATION_ID, CURRENT_STATION_ORDER, NO_OF_POINTS, X1, Y1, X2, Y2, X3, Y3, X4, Y4,....
		 *			STATION_ID, CURRENT_STATION_ORDER, NO_OF_POINTS, X1, Y1, X2, Y2, X3, Y3, X4, Y4,... etc
		 *
		 * 	RETURNS: true if successful.
		 */
        [DllImport(LanlafenAPIDll)]
        public static extern bool FOM_GetPathMapInfo(int nPathId, StringBuilder sbGeoPairSet);

        /// <summary>
        /// The period id from here fits GetFPStartEnd and the nFPId argument of
        /// DoRenderReportToPDF.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int GetCurrentFPId();

        /*
		// DoShowForm() :
        // 	Input:
        //			nSys is one of LanlafenSubsystems.
        //			nFormId is one of LanlafenForms.
        //			nSubFormId
        //			ParametersCount is the number of Parameters one wants to pass.
        //			Parameters is the array of the parameters one wants to pass.
        //
        //	Output:
        //			bool:	false if an error occurs.
        //
        */
        [DllImport(LanlafenAPIDll)]
        public static extern bool DoShowForm(LanlafenSubsystem nSys, LanlafenForm nFormId, int nSubFormId, int ParametersCount, string[] Parameters);

        /*
		 *	PrepareAccDiagramData()-> retrieves an array of data in a string builder.
		 *
		 *	INPUTS:
		 *		nDiagramId	[in] is the ID of the Account Diagram.
		 * 		sbHeader	[out] is the header of the table(including months and last column total).
		 *		sbAccsCommaSeparated [out] is a buffer where the names of accounts is stored.
		 *		perMonthData [out] is a buffer where the result Data is stored in. 
		 *
		 *	OUTPUT:
		 *		Returns the nmber of rows.
		 */
        [DllImport(LanlafenAPIDll)]
        public static extern int PrepareAccDiagramData(int nDiagramId, StringBuilder sbHeader, StringBuilder sbAccsCommaSeparated, [MarshalAs(UnmanagedType.LPArray)] double[] perMonthData);

        /*
         *	DoSelectAccDiagram()-> retrieves a diagram id from the DB
		 * INPUTS:
		 *		sbDiagramName[out] is a buffer where the name is stored
		 * OUTPUT: the id of the selected diagram.
		 */
        [DllImport(LanlafenAPIDll)]
        public static extern int DoSelectAccDiagram(StringBuilder sbDiagramName);
        /// <summary>
        /// Writes the diagram name for an id returned by DoSelectAccDiagram.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetAccDiagramNameFromId(int nDiagramId, StringBuilder sbDiagramName);
        /// <summary>
        /// Four caller-allocated double arrays are written in place. No lengths are passed, so each
        /// must be large enough for everything the native side writes.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetMerchandiseSalesAndCostsPerMonth(int nMerchId, [MarshalAs(UnmanagedType.LPArray)] double[] Sales, [MarshalAs(UnmanagedType.LPArray)] double[] Costs, [MarshalAs(UnmanagedType.LPArray)] double[] SalesRets, [MarshalAs(UnmanagedType.LPArray)] double[] Discounts);
        /// <summary>
        /// Single-array variant, with the same caller-sizing rule.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetMerchandiseVSalesAndCostsPerMonth(int nMerchId, [MarshalAs(UnmanagedType.LPArray)] double[] Sales);
        /// <summary>
        /// Path id for a bill of lading, the input to FOM_PathStationOrderToMapStationOrder and
        /// FOM_GetPathMapInfo.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_GetBLPathId(int nBLId);
        /// <summary>
        /// Current station order on the bill of lading's path.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_GetBLCurrentPathStationOrder(int nBLId);
        /// <summary>
        /// Container counterpart of FOM_GetBLPathId.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_GetCNPathId(int nCNId);
        /// <summary>
        /// Container counterpart of FOM_GetBLCurrentPathStationOrder.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_GetCNCurrentPathStationOrder(int nCNId);
        /// <summary>
        /// Converts a path station order from the current-order calls into a map station order for
        /// the same path id.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_PathStationOrderToMapStationOrder(int nPathId, int nStationOrder);
        /// <summary>
        /// The int[] carries no length to the native side, so size it for every id that may be
        /// written.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_GetOnGoingBillOfLadings([MarshalAs(UnmanagedType.LPArray)] int[] pBillOfLadingsIdSet);
        /// <summary>
        /// Same caller-sizing rule as FOM_GetOnGoingBillOfLadings.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int FOM_GetOnGoingContainers([MarshalAs(UnmanagedType.LPArray)] int[] pContainersIdSet);
        /// <summary>
        /// Reads an option by numeric id for a user into a pre-sized builder.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetLanlafenUserOption(int nOptionId, int nUserId, StringBuilder sbValue);
        /// <summary>
        /// Default value for an option id, written into a pre-sized builder.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetLanlafenOptionDefaultValue(int nOptionId, StringBuilder sbValue);
        /// <summary>
        /// Setting a value and SaveLanlafenOptions are separate calls.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool SetLanlafenOption(int nOptionId, [MarshalAs(UnmanagedType.LPStr)] string Value);
        /// <summary>
        /// Takes no arguments and acts on whatever has been set before.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool SaveLanlafenOptions();
        /// <summary>
        /// Dashboard options are keyed by user and workspace as well as name. nWsId can come from
        /// GetCurrentWorksapceId.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_UpdateOptionValue([MarshalAs(UnmanagedType.LPStr)] string OptionName, [MarshalAs(UnmanagedType.LPStr)] string OptionValue, int nUserId, int nWsId);
        /// <summary>
        /// Same user and workspace keying as Dashboard_UpdateOptionValue.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_AppendOptionValue([MarshalAs(UnmanagedType.LPStr)] string OptionName, [MarshalAs(UnmanagedType.LPStr)] string OptionValue, int nUserId, int nWsId);
        /// <summary>
        /// Deletes the named option for the given user and workspace.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_DeleteOption([MarshalAs(UnmanagedType.LPStr)] string OptionName, int nUserId, int nWsId);
        /// <summary>
        /// Deletes one value of the named option.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_DeleteOptionValue([MarshalAs(UnmanagedType.LPStr)] string OptionName, [MarshalAs(UnmanagedType.LPStr)] string OptionValue, int nUserId, int nWsId);
        /// <summary>
        /// Takes a name prefix rather than a full option name.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_DeleteOptionGroup([MarshalAs(UnmanagedType.LPStr)] string OptionNameStart, int nUserId, int nWsId);
        /// <summary>
        /// Pre-size OptionValue, as with GetOptionValue.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_GetOptionValue([MarshalAs(UnmanagedType.LPStr)] string OptionName, int nUserId, int nWsId, [MarshalAs(UnmanagedType.LPStr)] StringBuilder OptionValue);
        /// <summary>
        /// Indexed read, with the same buffer rule as GetOptionValueAt.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Dashboard_GetOptionValueAt([MarshalAs(UnmanagedType.LPStr)] string OptionName, int nUserId, int nWsId, int nIndex, [MarshalAs(UnmanagedType.LPStr)] StringBuilder OptionValue);

        /// <summary>
        /// Workspace id for the Dashboard option calls and DoRenderReportToPDF.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int GetCurrentWorksapceId();
        /// <summary>
        /// Access check for a report id before running it.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool CanAccessUserReport(int nReportId);
        /// <summary>
        /// Returns the selected report id and writes its name into the buffer.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int DoSelectUserReport(StringBuilder sbUserReportName);
        /// <summary>
        /// Writes the report name for an id into a pre-sized builder.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetUserReportNameFromId(int nReportId, StringBuilder sbReportName);
        /// <summary>
        /// Unlike DoShowDialog, no count goes with SelectedParamValues, so its length must match
        /// what the report expects. Results come back comma separated in the builder.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool Do_RunUserReport(int nReportId, string[] SelectedParamValues, StringBuilder sbPostRunParamValuesCommaSeparated);
        /// <summary>
        /// Writes the report's procedure name into a pre-sized builder.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetUserReportProcName(int nReportId, StringBuilder sbProcName);
        /// <summary>
        /// Parameter names and defaults come back comma separated, so values containing commas
        /// cannot be told apart.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetURParameterInfo(int nReportId, StringBuilder sbParamNamesCommaSeparated, StringBuilder sbDefValuesCommaSeparated);
        /// <summary>
        /// Field names and types come back as two comma-separated lists.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetURFieldsInfo(int nReportId, StringBuilder sbFieldNamesCommaSeparated, StringBuilder sbFieldTypesCommmaSeparated);
        /// <summary>
        /// Returns the selected ratio id and writes its name into the buffer.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int DoSelectFinancialRatio(StringBuilder sbFRatioName);
        /// <summary>
        /// All four limits come back through out doubles. Only the bool result indicates whether
        /// they are valid.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetFinancialRatioLimites(int nRatioId, out double fMinValue, out double fMaxValue, out double fNormalMinValue, out double fNormalMaxValue);
        /// <summary>
        /// The double result comes with a separate null flag, so check bIsNullValue before using
        /// the number.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern double GetFinancialRatioValue(int nRatioId, out bool bIsNullValue);
        /// <summary>
        /// Ratio value at a date passed as a double, with the same null flag rule.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern double GetFinancialRatioValueAtDate(int nRatioId, bool bDaily, double fDate, out bool bIsNull);
        /// <summary>
        /// Same null flag rule, with both dates passed as doubles.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern double GetFinancialRatioValueAtDateFromDate(int nRatioId, double fnDate, double FStartDate, out bool bIsNull);
        /// <summary>
        /// Writes the ratio name into a pre-sized builder.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetFRatioNameFromId(int nFRatioId, StringBuilder sbFRatioName);
        /// <summary>
        /// Start and end come back as doubles through out parameters.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetFPStartEnd(int nFPId, out double fStart, out double fEnd);
        /// <summary>
        /// Drill-down methods are scoped to a ratio id.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int DoSelectDrillDownMethod(int nRatioId, StringBuilder sbDrillDownName);
        /// <summary>
        /// Writes the drill-down method name for the ratio and method pair.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetDrillDownMethodNameFromId(int nRatioId, int nDrillDownId, StringBuilder sbDrillDownName);
        /// <summary>
        /// Writes a stored procedure name for the ratio and drill-down pair. Pair it with
        /// UnPrepareDrillDownMethodSProc on the same ids when done.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool PrepareDrillDownMethodSProc(int nRatioId, int nDrillDownId, StringBuilder sbSProcName);
        /// <summary>
        /// Takes the same ratio and drill-down ids as the Prepare call.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool UnPrepareDrillDownMethodSProc(int nRatioId, int nDrillDownId);
        /// <summary>
        /// Item id goes in as text. Check bIsNull before using the result.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern double GetDrillDownFRatioValue(int nRatioId, int nDrillDownId, string strDrillDownItemId, out bool bIsNull);
        /// <summary>
        /// Column index in the prepared procedure's result that identifies rows uniquely.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int GetDrillDownSProcUniqueColumnIndex(int nRatioId, int nDrillDownId);
        /// <summary>
        /// Extracts the ratio id and name from drill-down XML. The id comes back as text.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool GetRatioIdNameFromDrillDownXml(string DrillDownXml, StringBuilder sbRatioId, StringBuilder sbRatioName);
        /// <summary>
        /// Prepared from XML. Pass the written procedure name to
        /// UnPrepareMultiDrillDownMethodSProc.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool PrepareMultiDrillDownMethodSProc(string DrillDownXml, StringBuilder sbSProcName);
        /// <summary>
        /// Takes the procedure name text rather than ids, despite the sb prefix.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool UnPrepareMultiDrillDownMethodSProc(string sbSProcName);
        /// <summary>
        /// Same XML input plus an item id. Check bIsNull before using the value.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern double GetMultiDrillDownFRatioValue(string DrillDownXml, string ItemId, out bool bIsNull);

        /// <summary>
        /// Returns the selected path id for the FOM path calls.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern int DoSelectFOMPath(StringBuilder sbPathName);
        /// <summary>
        /// Writes the path number into a pre-sized builder.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool FOM_GetPathNoFromPathId(int nPathId, StringBuilder lpszPathNo);
        /// <summary>
        /// Codes and description go as ANSI strings, while both names go as raw bytes, so the
        /// caller controls the name encoding.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool InsertSanaAccCode([MarshalAs(UnmanagedType.LPStr)] string lpszGroupCode, byte[] lpszGroupName, [MarshalAs(UnmanagedType.LPStr)] string lpszAccCode, byte[] lpszAccName, [MarshalAs(UnmanagedType.LPStr)] string lpszAccDesc, int lpszFileType);
        /// <summary>
        /// Presence check keyed by file type.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool IsRecordSanaAccCode(int nFileType);
        /// <summary>
        /// Deletes records keyed by file type.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool DeleteSanaAccCode(int nFileType);
        /// <summary>
        /// Plain strings and the repParams array marshal as ANSI. nSizeParams must match
        /// repParams.Length because the array carries no length.
        /// </summary>
        [DllImport(LanlafenAPIDll)]
        public static extern bool DoRenderReportToPDF(int nUserId, int nWsId, int nFPId, string strOutFileName, string strRepName, int nSizeParams, string[] repParams, int nSubSystem, int nTargetWidth, int nTargetHeight, string strImages2PDFCPath);

        #region helpers
        /// <summary>
        /// Grants access only if every right bit set in nRight passes the native check. Example:
        /// nRight = 5 sets bits 0 and 2. The loop asks the native side about positions 0, 1 and 3,
        /// and returns false at the first refusal. With nRight = 0 no position matches, so it
        /// returns true without a native call.
        /// </summary>
        public static bool SEC_GetRight(LanlafenSubsystem nSys, LanlafenForm nForm, LanlafenRight nRight)
        {
            // Covers native positions 0 through 24, so flag bits above bit 23 are never checked.
            for (int i = 0; i <= 24; i++)
            {
                // Test whether the flag value includes the bit that maps to native position i.
                if (PluginRightContainsLanlafenRight(nRight, i))
                {
                    // The casts pass the enum values as the ints the native overload takes.
                    if (!SEC_GetRight((int)nSys, (int)nForm, i))
                    {
                        // Stops at the first refused position, so later positions are not queried.
                        return false;
                    }
                }
            }
            // Reached when every mapped bit passed or none was set.
            return true;
        }

        /// <summary>
        /// Maps native position n to the flag bit 1 &lt;&lt; (n - 1) and tests whether nPluginRight
        /// includes it. For n = 0 and n = 1 the loop does not run, so both test bit 0. Example: n =
        /// 3 gives 4, so a right of 5 contains it and a right of 2 does not.
        /// </summary>
        private static bool PluginRightContainsLanlafenRight(LanlafenRight nPluginRight, int nLanlafenRight)
        {
            // Bit 0 is the starting value for positions 0 and 1.
            int nLanlafenRightValue = 1;
            // Shifts once per step from 1 up to n - 1. Example: n = 3 shifts twice, giving 4.
            for (int i = 1; i < nLanlafenRight; i++)
            {
                nLanlafenRightValue = nLanlafenRightValue << 1;
            }

            // OR with the bit leaves the value unchanged only when that bit is already set, so
            // this is a set-bit test.
            return ((int)nPluginRight | nLanlafenRightValue) == (int)nPluginRight;
        }

        #endregion

        /// <summary>
        /// Runs Query on its own connection and appends the first column of the first row to
        /// ReturnValue, returning true. It returns false when the result has no rows. ReturnValue
        /// is appended to, not cleared, so existing text stays in front. Errors from Open or Fill
        /// propagate as exceptions, and the using blocks still dispose the connection.
        /// </summary>
        public static bool GetQueryResualt([MarshalAs(UnmanagedType.LPStr)] string ConnectionStr, [MarshalAs(UnmanagedType.LPStr)] string Query, [MarshalAs(UnmanagedType.LPStr)] StringBuilder ReturnValue)
        {

            // The connection string can come from GetWorkspaceConnectionStr or
            // GetSysConnectionStr.
            using (SqlConnection mySqlConnection = new SqlConnection(ConnectionStr))
            {
                // Opened explicitly here before the adapter is created.
                mySqlConnection.Open();

                // Query text runs exactly as given, with no parameters attached.
                using (SqlDataAdapter mySqlDataAdapter = new SqlDataAdapter(Query, mySqlConnection))
                {

                    using (DataTable myDataTable = new DataTable())
                    {

                        // Fill loads every returned row, even though only the first cell is read.
                        mySqlDataAdapter.Fill(myDataTable);
                        // An empty result is the only case that returns false. A row with a null
                        // first cell still returns true.
                        if (myDataTable.Rows.Count > 0)
                        {
                            // A DBNull cell converts to an empty string through ToString, so it
                            // takes this branch and appends nothing visible.
                            if (myDataTable.Rows[0][0].ToString() == String.Empty)

                                ReturnValue.Append("");

                            else

                                ReturnValue.Append(myDataTable.Rows[0][0].ToString());

                            // Closed before returning; the using block disposes it again on exit
                            // either way.
                            mySqlConnection.Close();
                            return true;
                        }
                        else
                        {
                            // Same close as the success branch, so the connection is released on
                            // the false path too.
                            mySqlConnection.Close();
                            return false;
                        }
                    }

                }
            }

        }

    }

}

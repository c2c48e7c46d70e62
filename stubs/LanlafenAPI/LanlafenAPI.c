/*
 * Stand-in for the host program's LanlafenAPI.dll, for running DotNetPluginCommon off Windows.
 * It is not the host: it exports every function that src/ imports, with the signatures that the
 * C# declarations marshal (BOOL as int, strings as char*, a StringBuilder as a buffer filled in
 * place), and answers as a host that holds no data, except for these parts:
 *   - one option store in memory behind the option calls, at user and non-user level, for the
 *     dashboard per user and workspace, and for the host's numbered options;
 *   - SEC_GetRight grants exactly the rights that LANLAFEN_RIGHTS lists, as "sys:form:pos"
 *     triples separated by commas or spaces;
 *   - the session's facts come from LANLAFEN_WORKSPACE_CONNECTION, LANLAFEN_SYS_CONNECTION,
 *     LANLAFEN_USER_ID, LANLAFEN_USER_NAME and LANLAFEN_WORKSPACE_ID.
 * Built with gcc as libLanlafenAPI.so, which Mono loads for LanlafenAPI.dll.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { int Width, Height; } DrawingSize;
typedef struct { int X, Y, Width, Height; } DrawingRectangle;

/* Option values are read into 256-character buffers, so longer ones are cut off. */
#define OPTION_BUFFER 256

typedef struct Option
{
    char *scope;
    char *name;
    int count;
    char **values;
    struct Option *next;
} Option;

static Option *options;

static void empty(char *buffer)
{
    if (buffer)
        buffer[0] = 0;
}

static int setting_int(const char *name)
{
    const char *value = getenv(name);
    return value ? atoi(value) : 0;
}

int GetLoggedOnUserId(void)
{
    return setting_int("LANLAFEN_USER_ID");
}

static int copy_setting(const char *name, char *buffer)
{
    const char *value = getenv(name);
    strcpy(buffer, value ? value : "");
    return value != NULL;
}

/* kind keeps the stores apart: 'u' user-level options, 'd' the dashboard's, 'h' the host's
   numbered ones. */
static const char *user_scope(char kind, int nUserId, int nWsId)
{
    static char scope[64];
    snprintf(scope, sizeof scope, "%c%d:%d", kind, nUserId, nWsId);
    return scope;
}

/* User-level options belong to the logged-on user; the others are shared by all users. */
static const char *level_scope(int bUserLevel)
{
    return bUserLevel ? user_scope('u', GetLoggedOnUserId(), 0) : "all";
}

static Option **find(const char *scope, const char *name)
{
    Option **link = &options;
    while (*link && (strcmp((*link)->scope, scope) || strcmp((*link)->name, name)))
        link = &(*link)->next;
    return link;
}

static void remove_option(Option **link)
{
    Option *option = *link;
    *link = option->next;
    while (option->count)
        free(option->values[--option->count]);
    free(option->values);
    free(option->scope);
    free(option->name);
    free(option);
}

static int store(const char *scope, const char *name, const char *value, int append)
{
    Option **link = find(scope, name);
    if (!*link)
    {
        *link = calloc(1, sizeof(Option));
        (*link)->scope = strdup(scope);
        (*link)->name = strdup(name);
    }
    Option *option = *link;
    while (!append && option->count)
        free(option->values[--option->count]);
    option->values = realloc(option->values, (option->count + 1) * sizeof(char *));
    option->values[option->count++] = strdup(value);
    return 1;
}

static int fetch(const char *scope, const char *name, int index, char *buffer)
{
    Option *option = *find(scope, name);
    empty(buffer);
    if (!option || index < 0 || index >= option->count)
        return 0;
    snprintf(buffer, OPTION_BUFFER, "%s", option->values[index]);
    return 1;
}

static int delete_option(const char *scope, const char *name)
{
    Option **link = find(scope, name);
    if (!*link)
        return 0;
    remove_option(link);
    return 1;
}

static int delete_value(const char *scope, const char *name, const char *value)
{
    Option *option = *find(scope, name);
    int found = 0;
    for (int i = 0; option && i < option->count; i++)
    {
        if (strcmp(option->values[i], value) == 0)
        {
            free(option->values[i]);
            memmove(option->values + i, option->values + i + 1, (--option->count - i) * sizeof(char *));
            i--;
            found = 1;
        }
    }
    return found;
}

static int delete_group(const char *scope, const char *start)
{
    Option **link = &options;
    int found = 0;
    while (*link)
    {
        if (strcmp((*link)->scope, scope) == 0 && strncmp((*link)->name, start, strlen(start)) == 0)
        {
            remove_option(link);
            found = 1;
        }
        else
            link = &(*link)->next;
    }
    return found;
}

int GetLoggedOnUserName(char *sbUserName)
{
    return copy_setting("LANLAFEN_USER_NAME", sbUserName);
}

int GetCurrentWorksapceId(void)
{
    return setting_int("LANLAFEN_WORKSPACE_ID");
}

void GetWorkspaceConnectionStr(char *sbConnectionStr)
{
    copy_setting("LANLAFEN_WORKSPACE_CONNECTION", sbConnectionStr);
}

void GetSysConnectionStr(char *sbConnectionStr)
{
    copy_setting("LANLAFEN_SYS_CONNECTION", sbConnectionStr);
}

int SEC_GetRight(int nSys, int nForm, int nPos)
{
    const char *rights = getenv("LANLAFEN_RIGHTS");
    int sys, form, pos, length;
    while (rights && sscanf(rights, " %d:%d:%d%n", &sys, &form, &pos, &length) == 3)
    {
        if (sys == nSys && form == nForm && pos == nPos)
            return 1;
        rights += length;
        rights += strspn(rights, ", ");
    }
    return 0;
}

int UpdateOptionValue(const char *OptionName, const char *OptionValue, int bUserLevel)
{
    return store(level_scope(bUserLevel), OptionName, OptionValue, 0);
}

int AppendOptionValue(const char *OptionName, const char *OptionValue, int bUserLevel)
{
    return store(level_scope(bUserLevel), OptionName, OptionValue, 1);
}

int DeleteOption(const char *OptionName, int bUserLevel)
{
    return delete_option(level_scope(bUserLevel), OptionName);
}

int DeleteOptionValue(const char *OptionName, const char *OptionValue, int bUserLevel)
{
    return delete_value(level_scope(bUserLevel), OptionName, OptionValue);
}

int DeleteOptionGroup(const char *OptionNameStart, int bUserLevel)
{
    return delete_group(level_scope(bUserLevel), OptionNameStart);
}

int GetOptionValue(const char *OptionName, int bUserLevel, char *OptionValue)
{
    return fetch(level_scope(bUserLevel), OptionName, 0, OptionValue);
}

int GetOptionValueAt(const char *OptionName, int bUserLevel, int nIndex, char *OptionValue)
{
    return fetch(level_scope(bUserLevel), OptionName, nIndex, OptionValue);
}

int Dashboard_UpdateOptionValue(const char *OptionName, const char *OptionValue, int nUserId, int nWsId)
{
    return store(user_scope('d', nUserId, nWsId), OptionName, OptionValue, 0);
}

int Dashboard_AppendOptionValue(const char *OptionName, const char *OptionValue, int nUserId, int nWsId)
{
    return store(user_scope('d', nUserId, nWsId), OptionName, OptionValue, 1);
}

int Dashboard_DeleteOption(const char *OptionName, int nUserId, int nWsId)
{
    return delete_option(user_scope('d', nUserId, nWsId), OptionName);
}

int Dashboard_DeleteOptionValue(const char *OptionName, const char *OptionValue, int nUserId, int nWsId)
{
    return delete_value(user_scope('d', nUserId, nWsId), OptionName, OptionValue);
}

int Dashboard_DeleteOptionGroup(const char *OptionNameStart, int nUserId, int nWsId)
{
    return delete_group(user_scope('d', nUserId, nWsId), OptionNameStart);
}

int Dashboard_GetOptionValue(const char *OptionName, int nUserId, int nWsId, char *OptionValue)
{
    return fetch(user_scope('d', nUserId, nWsId), OptionName, 0, OptionValue);
}

int Dashboard_GetOptionValueAt(const char *OptionName, int nUserId, int nWsId, int nIndex,
    char *OptionValue)
{
    return fetch(user_scope('d', nUserId, nWsId), OptionName, nIndex, OptionValue);
}

/* The host's numbered options are kept per user. */
int SetLanlafenOption(int nOptionId, const char *Value)
{
    char name[16];
    snprintf(name, sizeof name, "%d", nOptionId);
    return store(user_scope('h', GetLoggedOnUserId(), 0), name, Value, 0);
}

int GetLanlafenUserOption(int nOptionId, int nUserId, char *sbValue)
{
    char name[16];
    snprintf(name, sizeof name, "%d", nOptionId);
    return fetch(user_scope('h', nUserId, 0), name, 0, sbValue);
}

/* Every other export answers as a host that holds no data; a selection dialog selects nothing. */

int IsLanlafenInLatinMode(void)
{
    return 0;
}

int IsSubsystemAvailable(int Subsystem)
{
    return 0;
}

int IsCurrencyAvailable(void)
{
    return 0;
}

int ConvertUnicode2Saman(const unsigned short *strUnicode, char *sbSaman)
{
    empty(sbSaman);
    return 0;
}

int DoSelectMerchandise(char *sbName, char *sbCode, int bForceNormal, int bGroupOnly)
{
    empty(sbName);
    empty(sbCode);
    return 0;
}

int GetMerchandiseNameFromId(int nMerchId, char *sbName)
{
    empty(sbName);
    return 0;
}

int GetMerchandiseNameFromCode(const char *MerchCode, char *sbName)
{
    empty(sbName);
    return 0;
}

int GetMerchandiseIdFromCode(const char *MerchCode)
{
    return 0;
}

int GetMerchandiseCodeFromId(int nMerchId, char *sbCode)
{
    empty(sbCode);
    return 0;
}

int DoSelectStockRoom(char *sbStockName, int *CabinetId)
{
    empty(sbStockName);
    *CabinetId = 0;
    return 0;
}

int DoSelectCabinet(int nStockRoomId, char *CabinetName)
{
    empty(CabinetName);
    return 0;
}

int GetStockRoomNameFromId(int nStockId, char *sbStockName)
{
    empty(sbStockName);
    return 0;
}

int GetStockRoomIdFromCode(const char *StockCode)
{
    return 0;
}

int GetStockRoomCodeFromId(int nStockId, char *sbCode)
{
    empty(sbCode);
    return 0;
}

int GetStockRoomIdFromName(const char *StockName)
{
    return 0;
}

int GetCabinetNameFromId(int nStockId, int nCabinetId, char *sbCabinetName)
{
    empty(sbCabinetName);
    return 0;
}

int GetCabinetIdFromCode(int nStockId, const char *CabinetCode)
{
    return 0;
}

int GetCabinetIdFromName(int nStockId, const char *CabinetName)
{
    return 0;
}

int GetCabinetCodeFromId(int nStockId, int nCabinetId, char *sbCabinetCode)
{
    empty(sbCabinetCode);
    return 0;
}

int GetCurrencyId(int nIndex)
{
    return 0;
}

int GetCurrencyNameFromId(int nCurrencyId, char *sbCurrencyName)
{
    empty(sbCurrencyName);
    return 0;
}

int GetCurrencyIdFromName(const char *strCurrencyName)
{
    return 0;
}

double GetCurrencyRate(int nCurrencyId)
{
    return 0;
}

int DoSelectCustomer(int ctType, int bNot, char *sbCustomerName, char *sbCustomerAcc)
{
    empty(sbCustomerName);
    empty(sbCustomerAcc);
    return 0;
}

int GetCustomerNameFromId(int nCustomerId, char *sbName)
{
    empty(sbName);
    return 0;
}

int DoSelectAccount(int nType, int bUsable, char *sbAccountName, char *sbAccountCode)
{
    empty(sbAccountName);
    empty(sbAccountCode);
    return 0;
}

int GetAccountInfo(int nAccountId, char *sbAccountName, char *sbCode)
{
    empty(sbAccountName);
    empty(sbCode);
    return 0;
}

int GetFAccountInfo(int nAccountId, char *sbName, char *sbCode)
{
    empty(sbName);
    empty(sbCode);
    return 0;
}

int GetCostCenterInfo(int nCCId, char *sbName, char *sbCode)
{
    empty(sbName);
    empty(sbCode);
    return 0;
}

int GetProjectInfo(int nProjectId, char *sbName, char *sbCode)
{
    empty(sbName);
    empty(sbCode);
    return 0;
}

int CreateFactor(int FactorType, int *nFactorNo, int nCustomerId)
{
    return 0;
}

int SetFactorDate(int nFactorId, const char *strYYYY_MM_DD)
{
    return 0;
}

int SetFactorCurrency(int nFactorId, int nCurrencyId, double CurrencyRate)
{
    return 0;
}

int InsertFactorArticle(int nFactorId, int nMerchId, int nStockId, int nCabinetId, double fAmount,
    double fUnitPrice, const char *ArticleDesc)
{
    return 0;
}

int SetFactorSPAccount(int nFactorId, int AccountId, int FAccountId, int CCId, int PrjId)
{
    return 0;
}

int DoShowDialog(int nDialogId, int ParametersCount, char **Parameters)
{
    return 0;
}

int IsAdmin(int nUserId)
{
    return 0;
}

int DoSelAccount(char *lpszAccId, char *lpszAccCode, char *lpszAccName, char *lpszCCId,
    char *lpszCCCode, char *lpszCCName, char *lpszFAccId, char *lpszFAccCode, char *lpszFAccName,
    char *lpszPrjId, char *lpszPrjCode, char *lpszPrjName, int bUsableAccs, int bEnforceRelations,
    int nW1, int nW2, int nSearchFromStart, int bReadOnly, int bSetTimer, int spCode, int catType,
    int grpId, int bNotifyAccChange, int bDisableInitAccItems, char *sbCaption, int nObject)
{
    empty(lpszAccId);
    empty(lpszAccCode);
    empty(lpszAccName);
    empty(lpszCCId);
    empty(lpszCCCode);
    empty(lpszCCName);
    empty(lpszFAccId);
    empty(lpszFAccCode);
    empty(lpszFAccName);
    empty(lpszPrjId);
    empty(lpszPrjCode);
    empty(lpszPrjName);
    empty(sbCaption);
    return 0;
}

int GetMerchandiseIdFromName(const char *MerchName)
{
    return 0;
}

int FOM_GetInvoiceIdFromInvoiceNo(const char *InvoiceNo)
{
    return 0;
}

int FOM_GetBLIdFromInvoiceId(int InvoiceId)
{
    return 0;
}

int FOM_GetContainerIdFromContainerNo(const char *ContainerNo)
{
    return 0;
}

int FOM_GetContainerNoFromContainerId(int nContainerId, char *sbContainerNo)
{
    empty(sbContainerNo);
    return 0;
}

int FOM_CreateContainer(const char *ContainerNo, int nContainerTypeId)
{
    return 0;
}

int FOM_IsContainerAssociated(int ContainerId, int BLId)
{
    return 0;
}

int FOM_AssociateContainer(int ContainerId, int BLId)
{
    return 0;
}

int FOM_GetBLArticleIdFromMerchId(int BLId, int MerchId)
{
    return 0;
}

int GetNthKitIdContainingMerchId(int MerchId, int n)
{
    return 0;
}

int FOM_GetNthBoxId(int ContainerId, int n)
{
    return 0;
}

int FOM_GetCNArticleIdFromBLMerchKit(int ContainerId, int BoxId, int BLId, int MerchId, int KitId)
{
    return 0;
}

double FOM_GetBLArticleAmount(int BLId, int BLArticleId)
{
    return 0;
}

int FOM_GetSerialedAmountOfCNArticle(int ContainerId, int CNArticleId)
{
    return 0;
}

double FOM_GetCNArticleAmount(int ContainerId, int CNArticleId)
{
    return 0;
}

double FOM_CNGetMaxAssignableAmount(int ContainerId, int BoxId, int KitId, int MerchId, int BLId)
{
    return 0;
}

int FOM_InsertCNArticle(int ContainerId, int BoxId, int BLId, int MerchId, int KitId,
    double fAmount)
{
    return 0;
}

int FOM_SetCNArticleAmount(int nContainerId, int nBoxId, int nBLId, int nMerchId, int nKitId,
    double fAmount)
{
    return 0;
}

int FOM_IsSerialInUse(const char *SerialNumber, int nContainerId, int nMerchId)
{
    return 0;
}

int FOM_AppendSerialNo(int nContainerId, int nCNArticleId, const char *SerialNumber,
    const char *Description)
{
    return 0;
}

int GetMerchandiseIdFromBarcode(const char *Barcode)
{
    return 0;
}

int FOM_GetBLNoFromBLId(int nBLId, char *sbBLNo)
{
    empty(sbBLNo);
    return 0;
}

int FOM_GetBLIdFromBLNo(const char *BLNo)
{
    return 0;
}

int FOM_GetContainerTypesCount(void)
{
    return 0;
}

int FOM_GetNthContainerTypeId(int n)
{
    return 0;
}

int FOM_GetContainerTypeName(int nContainerTypeId, char *sbContainerTypeName)
{
    empty(sbContainerTypeName);
    return 0;
}

int DoSelectProforma(char *sbPFNo)
{
    empty(sbPFNo);
    return 0;
}

int DoSelectBillOfLading(char *sbBLNo)
{
    empty(sbBLNo);
    return 0;
}

int DoSelectContainer(char *sbContainerNo)
{
    empty(sbContainerNo);
    return 0;
}

int FOM_GetNthBLId(int nProformaId, int n)
{
    return 0;
}

int IsDashboardSystemAvailable(void)
{
    return 0;
}

int Dashboard_InstallLibary(const char *FileName)
{
    return 0;
}

int Dashboard_UnInstallLibary(const char *FileName)
{
    return 0;
}

int Dashboard_InstallWidget(const char *FileName, const char *ClassName, const char *WidgetName)
{
    return 0;
}

int Dashboard_UnInstallWidget(int nWidgetId)
{
    return 0;
}

int Dashboard_GetUserPageCount(int nUserId)
{
    return 0;
}

int Dashboard_GetUserPages(int nUserId, int *IdArray)
{
    return 0;
}

int Dashboard_GetPageTitle(int nPageId, char *sbPageTitle)
{
    empty(sbPageTitle);
    return 0;
}

int Dashboard_SetPageTitle(int nPageId, const char *PageTitle)
{
    return 0;
}

int Dashboard_GetRegisteredLibrariesCount(void)
{
    return 0;
}

int Dashboard_GetRegisteredLibraries(int *IdArray)
{
    return 0;
}

int Dashboard_GetLibFileName(int nId, char *sbFileName)
{
    empty(sbFileName);
    return 0;
}

int Dashboard_GetRegisteredWidgetsCount(void)
{
    return 0;
}

int Dashboard_GetRegisteredWidgets(int *IdArray)
{
    return 0;
}

int Dashboard_GetWidgetInfo(int nWidgetId, char *sbFileName, char *sbClassLibrary)
{
    empty(sbFileName);
    empty(sbClassLibrary);
    return 0;
}

int Dashboard_AddWidget(int nPageId, int nWidgetId, int nXpos, int nYpos, int nWidth, int nHeight)
{
    return 0;
}

int Dashboard_GetPageWidgetRect(int nPageWidgetId, DrawingRectangle *rc)
{
    return 0;
}

int Dashboard_SetPageWidgetRect(int nPageWidgetId, int nXpos, int nYpos, int nWidth, int nHeight)
{
    return 0;
}

int Dashboard_RemoveWidget(int nDWidgetId)
{
    return 0;
}

int Dashboard_GetPageWidgetsCount(int nPageId)
{
    return 0;
}

int Dashboard_GetPageWidgets(int nPageId, int *IdArray)
{
    return 0;
}

int Dashboard_GetPageWidgetWidgetId(int nPageWidgetId)
{
    return 0;
}

int Dashboard_AddPage(int nUserId, const char *PageTitle)
{
    return 0;
}

int Dashboard_RemovePage(int nPageId)
{
    return 0;
}

double Tmp_GetNetProfit(void)
{
    return 0;
}

int MainMenu_Parse(int nAncestorsCount, int *AncestorsArray, int *IdArray)
{
    return 0;
}

int MainMenu_GetItemInfo(int nAncestorsCount, int *AncestorsArray, int nPos, char *sbItemText)
{
    empty(sbItemText);
    return 0;
}

int MainMenu_RunCommand(int uId)
{
    return 0;
}

int MainMenu_GetActiveMenuResourceId(void)
{
    return 0;
}

int MainMenu_GetActiveMenuName(char *sbMenuName)
{
    empty(sbMenuName);
    return 0;
}

int FOM_GetPathMapInfo(int nPathId, char *sbGeoPairSet)
{
    empty(sbGeoPairSet);
    return 0;
}

int GetCurrentFPId(void)
{
    return 0;
}

int DoShowForm(int nSys, int nFormId, int nSubFormId, int ParametersCount, char **Parameters)
{
    return 0;
}

int PrepareAccDiagramData(int nDiagramId, char *sbHeader, char *sbAccsCommaSeparated,
    double *perMonthData)
{
    empty(sbHeader);
    empty(sbAccsCommaSeparated);
    return 0;
}

int DoSelectAccDiagram(char *sbDiagramName)
{
    empty(sbDiagramName);
    return 0;
}

int GetAccDiagramNameFromId(int nDiagramId, char *sbDiagramName)
{
    empty(sbDiagramName);
    return 0;
}

int GetMerchandiseSalesAndCostsPerMonth(int nMerchId, double *Sales, double *Costs,
    double *SalesRets, double *Discounts)
{
    return 0;
}

int GetMerchandiseVSalesAndCostsPerMonth(int nMerchId, double *Sales)
{
    return 0;
}

int FOM_GetBLPathId(int nBLId)
{
    return 0;
}

int FOM_GetBLCurrentPathStationOrder(int nBLId)
{
    return 0;
}

int FOM_GetCNPathId(int nCNId)
{
    return 0;
}

int FOM_GetCNCurrentPathStationOrder(int nCNId)
{
    return 0;
}

int FOM_PathStationOrderToMapStationOrder(int nPathId, int nStationOrder)
{
    return 0;
}

int FOM_GetOnGoingBillOfLadings(int *pBillOfLadingsIdSet)
{
    return 0;
}

int FOM_GetOnGoingContainers(int *pContainersIdSet)
{
    return 0;
}

int GetLanlafenOptionDefaultValue(int nOptionId, char *sbValue)
{
    empty(sbValue);
    return 0;
}

int SaveLanlafenOptions(void)
{
    return 0;
}

int CanAccessUserReport(int nReportId)
{
    return 0;
}

int DoSelectUserReport(char *sbUserReportName)
{
    empty(sbUserReportName);
    return 0;
}

int GetUserReportNameFromId(int nReportId, char *sbReportName)
{
    empty(sbReportName);
    return 0;
}

int Do_RunUserReport(int nReportId, char **SelectedParamValues,
    char *sbPostRunParamValuesCommaSeparated)
{
    empty(sbPostRunParamValuesCommaSeparated);
    return 0;
}

int GetUserReportProcName(int nReportId, char *sbProcName)
{
    empty(sbProcName);
    return 0;
}

int GetURParameterInfo(int nReportId, char *sbParamNamesCommaSeparated,
    char *sbDefValuesCommaSeparated)
{
    empty(sbParamNamesCommaSeparated);
    empty(sbDefValuesCommaSeparated);
    return 0;
}

int GetURFieldsInfo(int nReportId, char *sbFieldNamesCommaSeparated,
    char *sbFieldTypesCommmaSeparated)
{
    empty(sbFieldNamesCommaSeparated);
    empty(sbFieldTypesCommmaSeparated);
    return 0;
}

int DoSelectFinancialRatio(char *sbFRatioName)
{
    empty(sbFRatioName);
    return 0;
}

int GetFinancialRatioLimites(int nRatioId, double *fMinValue, double *fMaxValue,
    double *fNormalMinValue, double *fNormalMaxValue)
{
    *fMinValue = 0;
    *fMaxValue = 0;
    *fNormalMinValue = 0;
    *fNormalMaxValue = 0;
    return 0;
}

double GetFinancialRatioValue(int nRatioId, int *bIsNullValue)
{
    *bIsNullValue = 0;
    return 0;
}

double GetFinancialRatioValueAtDate(int nRatioId, int bDaily, double fDate, int *bIsNull)
{
    *bIsNull = 0;
    return 0;
}

double GetFinancialRatioValueAtDateFromDate(int nRatioId, double fnDate, double FStartDate,
    int *bIsNull)
{
    *bIsNull = 0;
    return 0;
}

int GetFRatioNameFromId(int nFRatioId, char *sbFRatioName)
{
    empty(sbFRatioName);
    return 0;
}

int GetFPStartEnd(int nFPId, double *fStart, double *fEnd)
{
    *fStart = 0;
    *fEnd = 0;
    return 0;
}

int DoSelectDrillDownMethod(int nRatioId, char *sbDrillDownName)
{
    empty(sbDrillDownName);
    return 0;
}

int GetDrillDownMethodNameFromId(int nRatioId, int nDrillDownId, char *sbDrillDownName)
{
    empty(sbDrillDownName);
    return 0;
}

int PrepareDrillDownMethodSProc(int nRatioId, int nDrillDownId, char *sbSProcName)
{
    empty(sbSProcName);
    return 0;
}

int UnPrepareDrillDownMethodSProc(int nRatioId, int nDrillDownId)
{
    return 0;
}

double GetDrillDownFRatioValue(int nRatioId, int nDrillDownId, const char *strDrillDownItemId,
    int *bIsNull)
{
    *bIsNull = 0;
    return 0;
}

int GetDrillDownSProcUniqueColumnIndex(int nRatioId, int nDrillDownId)
{
    return 0;
}

int GetRatioIdNameFromDrillDownXml(const char *DrillDownXml, char *sbRatioId, char *sbRatioName)
{
    empty(sbRatioId);
    empty(sbRatioName);
    return 0;
}

int PrepareMultiDrillDownMethodSProc(const char *DrillDownXml, char *sbSProcName)
{
    empty(sbSProcName);
    return 0;
}

int UnPrepareMultiDrillDownMethodSProc(const char *sbSProcName)
{
    return 0;
}

double GetMultiDrillDownFRatioValue(const char *DrillDownXml, const char *ItemId, int *bIsNull)
{
    *bIsNull = 0;
    return 0;
}

int DoSelectFOMPath(char *sbPathName)
{
    empty(sbPathName);
    return 0;
}

int FOM_GetPathNoFromPathId(int nPathId, char *lpszPathNo)
{
    empty(lpszPathNo);
    return 0;
}

int InsertSanaAccCode(const char *lpszGroupCode, const char *lpszGroupName, const char *lpszAccCode,
    const char *lpszAccName, const char *lpszAccDesc, int lpszFileType)
{
    return 0;
}

int IsRecordSanaAccCode(int nFileType)
{
    return 0;
}

int DeleteSanaAccCode(int nFileType)
{
    return 0;
}

int DoRenderReportToPDF(int nUserId, int nWsId, int nFPId, const char *strOutFileName,
    const char *strRepName, int nSizeParams, char **repParams, int nSubSystem, int nTargetWidth,
    int nTargetHeight, const char *strImages2PDFCPath)
{
    return 0;
}

int DoEditRec(const char *DialogCaption, DrawingSize Size, const char *TableName, int AutoSave,
    int FieldInfoSize, const void *FieldsInfo, int ControlsInfoSize, const void *ControlsInfo,
    int NewRecord, int bResizable, int bMaximizeBox, int bMinimizeBox)
{
    return 0;
}

int DoBrowser(int nSysId, int nFormId, const char *DialogCaption, DrawingSize Size,
    const char *szQueryName, int nColWidthSize, int *pColWidth, int nParamCount,
    const void *lpParamsInfo, int nControlsInfoSize, const void *pControlsInfo, int nHiddenCount,
    int nUniqueIndex, int nUniqueIndex2, int nUniqueIndex3, int nUniqueIndex4, int nPageSize)
{
    return 0;
}

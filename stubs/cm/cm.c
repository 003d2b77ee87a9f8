/*
 * Stand-in for the copy-protection library cm.dll (CopyMinder), which can't be had here.
 * It ALWAYS REFUSES: there is no licence server, so no licence can be confirmed.
 * CM_CheckProtectionAlg1 and CM_CheckProtection answer 901 (licence could not be validated
 * on the web), never 0 and never 538/758; it writes no product key and every other call fails
 * (non-zero) with its out value zeroed. Only the functions CopyMinder.cs imports are here.
 * Built by JalleRio.ZendeNia.Win32.Professional/JalleRio.ZendeNia.Win32.Professional.csproj with gcc into the output
 * folder as cm.dll.
 */

#define CM_REFUSED 901
#define CM_FAILED 1

int CM_CheckProtectionAlg1(int options, int *algVars, int *algResult)
{
    return CM_REFUSED;
}

int CM_CheckProtection(int options)
{
    return CM_REFUSED;
}

static int no_text(char *text)
{
    if (text)
        text[0] = '\0';
    return CM_FAILED;
}

static int no_value(int *value)
{
    if (value)
        *value = 0;
    return CM_FAILED;
}

int CM_SetPath(char *path) { return CM_FAILED; }
int CM_GetDid(char *did) { return no_text(did); }
int CM_GetProductCode(char *prodcode) { return no_text(prodcode); }
int CM_GetProductKeyA(char *prodkey) { return no_text(prodkey); }
int CM_GetExpiryDate(int *expiry) { return no_value(expiry); }
int CM_GetFeatures(int *features) { return no_value(features); }
int CM_GetLocalExecsLeft(int *localexecs) { return no_value(localexecs); }
int CM_GetWebExecsLeft(int *webexecs) { return no_value(webexecs); }
int CM_GetNextWebAccess(int *nextaccess) { return no_value(nextaccess); }
int CM_IsItTrial(int *trial) { return no_value(trial); }
int CM_EndNetworkUser(void) { return CM_FAILED; }

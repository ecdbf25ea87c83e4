/* Stand-in for the native eNet.dll export ShowEditRasConnection, which opens Windows' own editor
 * of a phonebook entry (its advanced settings). There is no such editor here: it returns TRUE and
 * leaves the entry as it is. Stubs.csproj builds it as libeNet.so, which Mono finds for
 * DllImport("eNet.dll") in the folder of the calling assembly. */
int ShowEditRasConnection(void *hWnd, const char *strPhoneBookEntryName)
{
    (void)hWnd;
    (void)strPhoneBookEntryName;
    return 1;
}

/*
 * Names the Win32 error codes this library compares native call results against.
 */
using Microsoft.Win32;

namespace VmManagedSetupLibRestricted
{
    public enum WINERROR
    {
        ERROR_SUCCESS = 0,
        ERROR_MORE_DATA = 234,
        ERROR_NO_MORE_ITEMS = 259,
        ERROR_BAD_CONFIGURATION = 1610,
        ERROR_FUNCTION_NOT_CALLED = 1626
    }
}

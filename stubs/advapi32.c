/* Stand-in for Windows' advapi32.dll: LogonUser only, for logon type 9 (LOGON32_LOGON_NEW_CREDENTIALS),
   the only type GALsync uses. As on Windows, that type checks no password and hands back the caller's own
   token; under Mono a token is a uid, which WindowsIdentity(token).Impersonate() then switches to. */
#include <stdint.h>
#include <unistd.h>

int LogonUser(const char *user, const char *domain, const char *password, int logonType, int logonProvider,
              intptr_t *token)
{
    if (logonType != 9)
        return 0;
    *token = (intptr_t)geteuid();
    return 1;
}

/* Stand-in for wininet.dll, the Windows library whose InternetGetConnectedState CheckUpdatesUI calls;
 * Mono has no such library. The program's config maps wininet.dll to this libwininet.so (built by
 * test.sh and the README's start command). Connected means that a network interface other than
 * loopback is up and running: then the flags say LAN (INTERNET_CONNECTION_LAN, 0x02). */
#include <ifaddrs.h>
#include <net/if.h>

int InternetGetConnectedState(int *description, int reserved)
{
    struct ifaddrs *list, *i;
    int connected = 0;
    (void)reserved;
    if (getifaddrs(&list) == 0) {
        for (i = list; i; i = i->ifa_next)
            if ((i->ifa_flags & IFF_UP) && (i->ifa_flags & IFF_RUNNING) && !(i->ifa_flags & IFF_LOOPBACK))
                connected = 1;
        freeifaddrs(list);
    }
    *description = connected ? 0x02 : 0;
    return connected;
}

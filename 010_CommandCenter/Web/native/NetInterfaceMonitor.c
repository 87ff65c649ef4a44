/*
 * libNetInterfaceMonitor: reports IPv4 address changes of the network interfaces to the web UI
 * (Data/NativeMethods.cs). A thread reads the kernel's rtnetlink address messages and calls the
 * callback with the operation (ADD, DELETE), the interface name and the address.
 */
#include <arpa/inet.h>
#include <linux/netlink.h>
#include <linux/rtnetlink.h>
#include <net/if.h>
#include <pthread.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

/* Same layout and values as NativeMethods.InterfaceChangeValue and Data.OperationType. */
enum OperationType { OP_ADD = 0, OP_DELETE = 1, OP_BONDINGCHANGE = 2 };

typedef struct {
    int eventMark;
    int operation;
    char interfaceName[32];
    char ipAddress[32];
} InterfaceChangeValue;

typedef void (*OnIPChange)(InterfaceChangeValue *value);

static int monitorSocket = -1;
static pthread_t monitorThread;
static OnIPChange callback;
static int eventMark;

static void *Monitor(void *unused)
{
    char buffer[8192];
    ssize_t length;

    (void)unused;
    while ((length = recv(monitorSocket, buffer, sizeof(buffer), 0)) > 0) {
        for (struct nlmsghdr *header = (struct nlmsghdr *)buffer; NLMSG_OK(header, length); header = NLMSG_NEXT(header, length)) {
            if (header->nlmsg_type != RTM_NEWADDR && header->nlmsg_type != RTM_DELADDR)
                continue;

            struct ifaddrmsg *address = (struct ifaddrmsg *)NLMSG_DATA(header);
            int attributesLength = IFA_PAYLOAD(header);
            InterfaceChangeValue value;

            memset(&value, 0, sizeof(value));
            value.eventMark = ++eventMark;
            value.operation = header->nlmsg_type == RTM_NEWADDR ? OP_ADD : OP_DELETE;
            if_indextoname(address->ifa_index, value.interfaceName);
            for (struct rtattr *attribute = IFA_RTA(address); RTA_OK(attribute, attributesLength); attribute = RTA_NEXT(attribute, attributesLength)) {
                if (attribute->rta_type == IFA_LOCAL || (attribute->rta_type == IFA_ADDRESS && value.ipAddress[0] == 0))
                    inet_ntop(AF_INET, RTA_DATA(attribute), value.ipAddress, sizeof(value.ipAddress));
            }
            if (callback)
                callback(&value);
        }
    }
    return NULL;
}

/* Starts the monitor; returns 0, or -1 when the netlink socket cannot be opened. */
int StartMonitoringIPChanges(OnIPChange ipChangeCallback)
{
    struct sockaddr_nl local;

    if (monitorSocket >= 0)
        return 0;
    monitorSocket = socket(AF_NETLINK, SOCK_RAW, NETLINK_ROUTE);
    if (monitorSocket < 0)
        return -1;
    memset(&local, 0, sizeof(local));
    local.nl_family = AF_NETLINK;
    local.nl_groups = RTMGRP_IPV4_IFADDR;
    if (bind(monitorSocket, (struct sockaddr *)&local, sizeof(local)) < 0) {
        close(monitorSocket);
        monitorSocket = -1;
        return -1;
    }
    callback = ipChangeCallback;
    if (pthread_create(&monitorThread, NULL, Monitor, NULL) != 0) {
        close(monitorSocket);
        monitorSocket = -1;
        return -1;
    }
    return 0;
}

/* Stops the monitor: closing the socket ends the reading thread. */
void StopMonitoringIPChanges(void)
{
    if (monitorSocket < 0)
        return;
    shutdown(monitorSocket, SHUT_RDWR);
    close(monitorSocket);
    monitorSocket = -1;
    pthread_join(monitorThread, NULL);
    callback = NULL;
}

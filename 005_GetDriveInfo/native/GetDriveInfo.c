/* libGetDriveInfo.so: sizes of the file system that holds a path, for GetDriveInfo.exe. */
#include <errno.h>
#include <stdint.h>
#include <sys/statvfs.h>

int GetDriveInfo(const char* path, uint64_t* total, uint64_t* availFree, uint64_t* free)
{
    struct statvfs st;
    if (statvfs(path, &st) != 0)
        return errno;
    *total = (uint64_t)st.f_blocks * st.f_frsize;
    *availFree = (uint64_t)st.f_bavail * st.f_frsize;
    *free = (uint64_t)st.f_bfree * st.f_frsize;
    return 0;
}

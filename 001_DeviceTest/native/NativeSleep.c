/* libNativeSleep.so: DeviceTest's own sleep (TestTimer), a plain nanosleep that a change of the clock does not shorten. */
#include <errno.h>
#include <time.h>

void sleep_ms(int milliseconds)
{
    struct timespec remaining = { milliseconds / 1000, (long)(milliseconds % 1000) * 1000000L };

    while (nanosleep(&remaining, &remaining) == -1 && errno == EINTR)
        ;
}

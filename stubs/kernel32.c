/*
 * Stand-in for the Windows kernel32 library, built as libkernel32.so for Mono away from Windows.
 * It holds only Beep, which Tools.Beep calls: with no speaker to sound, it reports the tone on
 * standard error and waits for its duration.
 */
#include <stdio.h>
#include <unistd.h>

/* Takes the frequency in hertz and the duration in milliseconds; nonzero means it succeeded. */
int Beep(int freq, int duration)
{
    fprintf(stderr, "Beep: %d Hz, %d ms\n", freq, duration);
    usleep((useconds_t)duration * 1000);
    return 1;
}

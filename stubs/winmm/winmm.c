/*
 * Stand-in for the Windows multimedia API (winmm.dll): mciSendString and mciGetErrorString, as
 * LtsAudioPlayer calls them. No sound is played: each MCI command string (open ... alias,
 * setaudio ... volume, play, close) is appended as one line to the file named by the
 * WINMM_STANDIN_LOG setting (an environment variable; no log without it) and succeeds (0).
 * Built into libwinmm.so by winmm.targets; Mono finds it for "winmm.dll" beside the program.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

int mciSendString(const char *command, char *returnString, int returnLength, void *hwndCallback)
{
    const char *logPath = getenv("WINMM_STANDIN_LOG");
    if (logPath != NULL)
    {
        FILE *log = fopen(logPath, "a");
        if (log != NULL)
        {
            fprintf(log, "%s\n", command);
            fclose(log);
        }
    }
    if (returnString != NULL && returnLength > 0)
    {
        returnString[0] = '\0';
    }
    return 0;
}

int mciGetErrorString(int errorCode, char *errorText, int length)
{
    if (errorText == NULL || length <= 0)
    {
        return 0;
    }
    snprintf(errorText, length, "MCI error %d", errorCode);
    return 1;
}

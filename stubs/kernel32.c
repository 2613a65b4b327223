/* Stand-in for Windows' kernel32 GetProcessInformation and SetProcessInformation, so that the
 * process information calls run under Mono on Linux (loaded with LD_PRELOAD). It changes nothing in
 * the process: it keeps the structure last set for each information class that it knows. */
#include <stdint.h>
#include <string.h>

enum { PROCESS_MEMORY_PRIORITY = 0, PROCESS_POWER_THROTTLING = 4 };

static unsigned char memory_priority[4];
static unsigned char power_throttling[12];

static unsigned char *kept(int info_class, uint32_t size)
{
    if (info_class == PROCESS_MEMORY_PRIORITY && size == sizeof memory_priority)
        return memory_priority;
    if (info_class == PROCESS_POWER_THROTTLING && size == sizeof power_throttling)
        return power_throttling;
    return NULL;
}

int SetProcessInformation(void *process, int info_class, const void *info, uint32_t size)
{
    unsigned char *slot = kept(info_class, size);
    uint32_t version;

    if (slot == NULL)
        return 0;
    memcpy(&version, info, sizeof version);
    if (info_class == PROCESS_POWER_THROTTLING && version != 1)
        return 0;
    memcpy(slot, info, size);
    return 1;
}

int GetProcessInformation(void *process, int info_class, void *info, uint32_t size)
{
    unsigned char *slot = kept(info_class, size);

    if (slot == NULL)
        return 0;
    memcpy(info, slot, size);
    return 1;
}

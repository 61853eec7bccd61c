/* Stand-in for the calls that the program makes into Windows' user32.dll. USB notifications are
   accepted and never sent; each keybd_event is appended to keys.log in the working folder as a
   line "<virtual-key code> down" or "<virtual-key code> up". */
#include <stdint.h>
#include <stdio.h>

#define KEYEVENTF_KEYUP 0x0002

void *RegisterDeviceNotification(void *recipient, void *filter, uint32_t flags)
{
    return (void *)1;
}

int UnregisterDeviceNotification(void *handle)
{
    return 1;
}

void keybd_event(uint8_t key, uint8_t scan, uint32_t flags, uintptr_t extra)
{
    FILE *keys = fopen("keys.log", "a");
    if (keys == NULL)
    {
        return;
    }
    fprintf(keys, "%d %s\n", key, (flags & KEYEVENTF_KEYUP) ? "up" : "down");
    fclose(keys);
}

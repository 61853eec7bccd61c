/* Stand-in for etLibW.dll, the camera capture chip's driver library, which exists only for Windows. Its
   BOOL results are 4-byte ints, as the C# declarations marshal them.
   It works on files in the working folder: etLibW.unplugged means no camera is there, and
   etLibW.button holds one press of the capture button (the number that the driver returns). */
#include <stdio.h>
#include <unistd.h>

int etLib2_InitW(void)
{
    return access("etLibW.unplugged", F_OK) != 0;
}

void etLib2_ReleaseW(void)
{
}

int etLib2_ReadW(void)
{
    int pressed = 0;
    FILE *button = fopen("etLibW.button", "r");
    if (button == NULL)
    {
        return 0;
    }
    if (fscanf(button, "%d", &pressed) != 1)
    {
        pressed = 0;
    }
    fclose(button);
    remove("etLibW.button");
    return pressed;
}

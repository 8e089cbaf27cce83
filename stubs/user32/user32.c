/*
 * Stand-in for user32.dll's display-settings calls (src/Structure.cs, NativeMethods), which Mono
 * loads as libuser32.so. It reports one display mode, the screen's: NVC_SCREEN_W x NVC_SCREEN_H
 * (default 1366 x 768), 32 bits per pixel, 60 Hz. A change of mode is accepted and does nothing.
 */
#include <stdlib.h>

/* The DevMode struct of src/Structure.cs, field for field (sequential layout, Ansi strings). */
typedef struct {
    char dmDeviceName[32];
    short dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra;
    int dmFields;
    int dmPositionX, dmPositionY;
    int dmDisplayOrientation, dmDisplayFixedOutput;
    short dmColor, dmDuplex, dmYResolution, dmTTOption, dmCollate;
    char dmFormName[32];
    short dmLogPixels;
    int dmBitsPerPel, dmPelsWidth, dmPelsHeight, dmDisplayFlags, dmDisplayFrequency;
    int dmICMMethod, dmICMIntent, dmMediaType, dmDitherType, dmReserved1, dmReserved2;
    int dmPanningWidth, dmPanningHeight;
} DevMode;

enum { DM_BITSPERPEL = 0x40000, DM_PELSWIDTH = 0x80000, DM_PELSHEIGHT = 0x100000, DM_DISPLAYFREQUENCY = 0x400000 };

static int env_or(const char *name, int fallback)
{
    const char *v = getenv(name);
    return v && atoi(v) > 0 ? atoi(v) : fallback;
}

/* Mode -1 (ENUM_CURRENT_SETTINGS) and 0 are the one mode; any other index is past the end. */
int EnumDisplaySettings(const char *deviceName, int modeNum, DevMode *devMode)
{
    (void)deviceName;
    if (modeNum != -1 && modeNum != 0) return 0;
    devMode->dmFields = DM_BITSPERPEL | DM_PELSWIDTH | DM_PELSHEIGHT | DM_DISPLAYFREQUENCY;
    devMode->dmBitsPerPel = 32;
    devMode->dmPelsWidth = env_or("NVC_SCREEN_W", 1366);
    devMode->dmPelsHeight = env_or("NVC_SCREEN_H", 768);
    devMode->dmDisplayFrequency = 60;
    return 1;
}

int EnumDisplaySettingsA(const char *deviceName, int modeNum, DevMode *devMode)
{
    return EnumDisplaySettings(deviceName, modeNum, devMode);
}

/* DISP_CHANGE_SUCCESSFUL */
int ChangeDisplaySettings(DevMode *devMode, int flags)
{
    (void)devMode;
    (void)flags;
    return 0;
}

int ChangeDisplaySettingsA(DevMode *devMode, int flags)
{
    return ChangeDisplaySettings(devMode, flags);
}

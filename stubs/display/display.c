/*
 * Stand-in for the Windows display stack and the attached monitors: the parts of user32 (EnumDisplayDevices,
 * MonitorFromPoint, EnumDisplaySettings, ChangeDisplaySettingsEx, the DisplayConfig calls),
 * dxva2 (physical monitors, Get/SetVCPFeature), gdi32 (DDCCI*) and kernel32 (GetSystemPowerStatus) that the
 * programs call, answered from the monitors described in the file named by DWC_MONITORS.
 *
 * One monitor a line, `key=value` fields separated by `;`, `#` starts a comment:
 *   device=\\.\DISPLAY1;pnp=AUS27AF;model=PG27AQDM;serial=M1LMQS000001;x=0;y=0;w=2560;h=1440;hz=144;hdr=1;
 *   caps=(prot(monitor)...);vcp=10:32/64 12:50/64
 * A monitor without pnp (a virtual or remote display) has no device interface name and no EDID; edid=0 leaves the
 * EDID value out of the monitor's registry key; hdrfail=N and ddcfail=N make its first N HDR state changes and
 * DDC/CI reads fail (a busy link).
 * A line `power=ac:1` answers GetSystemPowerStatus (the AC line: 1 online, 0 offline).
 * The description is read again when its time, size or content changes; the monitors then start afresh from it
 * (VCP values, mode, orientation, HDR state) and each monitor's EDID is written into Mono's file registry
 * (MONO_REGISTRY_PATH) at SYSTEM\CurrentControlSet\Enum\DISPLAY\<pnp>\<instance>\Device Parameters, value EDID.
 */
#include <ctype.h>
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/types.h>

#define MAX_MONITORS 16
#define MAX_VCP 256

#define STATUS_SUCCESS 0x00000000u
#define STATUS_INVALID_PARAMETER 0xC000000Du
#define STATUS_BUFFER_TOO_SMALL 0xC0000023u
#define STATUS_GRAPHICS_DDCCI_VCP_NOT_SUPPORTED 0xC01E0584u
#define STATUS_GRAPHICS_DDCCI_INVALID_DATA 0xC01E0585u
#define STATUS_GRAPHICS_INVALID_PHYSICAL_MONITOR_HANDLE 0xC01E058Bu

#define ERROR_SUCCESS 0
#define ERROR_GEN_FAILURE 31
#define ERROR_NOT_SUPPORTED 50
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122

#define DISP_CHANGE_SUCCESSFUL 0
#define DISP_CHANGE_BADMODE (-2)
#define DISP_CHANGE_BADPARAM (-5)

#define HMONITOR_BASE 0x10000
#define PHYSICAL_BASE 0x20000

typedef uint16_t WCHAR;

typedef struct
{
    char device[32];
    char pnp[16];
    char model[14];
    char serial[14];
    char instance[32];
    int x, y, w, h, hz;
    int hdr_supported, hdr_enabled;
    int no_edid;
    int hdr_fail;
    int ddc_fail;
    int orientation;
    int cur_w, cur_h;
    char *caps;
    int has_vcp[MAX_VCP];
    uint32_t vcp_cur[MAX_VCP];
    uint32_t vcp_max[MAX_VCP];
} Monitor;

static Monitor monitors[MAX_MONITORS];
static int monitor_count;
static int power_known, power_ac = -1;

static struct timespec loaded_mtime;
static off_t loaded_size = -1;
static char *loaded_text;

/* --- Description --- */

static void trim(char *s)
{
    size_t n = strlen(s);
    while (n > 0 && isspace((unsigned char)s[n - 1]))
    {
        s[--n] = 0;
    }
    size_t i = 0;
    while (s[i] && isspace((unsigned char)s[i]))
    {
        i++;
    }
    memmove(s, s + i, strlen(s + i) + 1);
}

static void copy_field(char *dst, size_t size, const char *src)
{
    snprintf(dst, size, "%s", src);
}

static void parse_vcp(Monitor *m, const char *list)
{
    const char *p = list;
    while (*p)
    {
        unsigned code, cur, max;
        int used = 0;
        if (sscanf(p, " %x:%x/%x%n", &code, &cur, &max, &used) == 3 && code < MAX_VCP)
        {
            m->has_vcp[code] = 1;
            m->vcp_cur[code] = cur;
            m->vcp_max[code] = max;
            p += used;
        }
        else
        {
            while (*p && !isspace((unsigned char)*p))
            {
                p++;
            }
            while (*p && isspace((unsigned char)*p))
            {
                p++;
            }
        }
    }
}

static void parse_power(char *line)
{
    power_known = 1;
    char *save = NULL;
    for (char *tok = strtok_r(line + strlen("power="), ";", &save); tok; tok = strtok_r(NULL, ";", &save))
    {
        trim(tok);
        if (strncmp(tok, "ac:", 3) == 0)
        {
            power_ac = atoi(tok + 3);
        }
    }
}

static void parse_monitor(char *line)
{
    if (monitor_count >= MAX_MONITORS)
    {
        return;
    }
    Monitor *m = &monitors[monitor_count];
    memset(m, 0, sizeof(*m));
    char *save = NULL;
    for (char *tok = strtok_r(line, ";", &save); tok; tok = strtok_r(NULL, ";", &save))
    {
        char *eq = strchr(tok, '=');
        if (!eq)
        {
            continue;
        }
        *eq = 0;
        char *key = tok, *value = eq + 1;
        trim(key);
        trim(value);
        if (!strcmp(key, "device")) copy_field(m->device, sizeof(m->device), value);
        else if (!strcmp(key, "pnp")) copy_field(m->pnp, sizeof(m->pnp), value);
        else if (!strcmp(key, "model")) copy_field(m->model, sizeof(m->model), value);
        else if (!strcmp(key, "serial")) copy_field(m->serial, sizeof(m->serial), value);
        else if (!strcmp(key, "x")) m->x = atoi(value);
        else if (!strcmp(key, "y")) m->y = atoi(value);
        else if (!strcmp(key, "w")) m->w = atoi(value);
        else if (!strcmp(key, "h")) m->h = atoi(value);
        else if (!strcmp(key, "hz")) m->hz = atoi(value);
        else if (!strcmp(key, "hdr")) m->hdr_supported = atoi(value) != 0;
        else if (!strcmp(key, "edid")) m->no_edid = atoi(value) == 0;
        else if (!strcmp(key, "hdrfail")) m->hdr_fail = atoi(value);
        else if (!strcmp(key, "ddcfail")) m->ddc_fail = atoi(value);
        else if (!strcmp(key, "caps")) m->caps = strdup(value);
        else if (!strcmp(key, "vcp")) parse_vcp(m, value);
    }
    if (!m->device[0])
    {
        free(m->caps);
        return;
    }
    m->cur_w = m->w;
    m->cur_h = m->h;
    /* The device instance Windows gives a monitor: the connector's UID, here from its place in the list. */
    snprintf(m->instance, sizeof(m->instance), "5&1f0e0a0&0&UID%d", 4352 + monitor_count);
    monitor_count++;
}


/* --- EDID into Mono's registry --- */

static void make_dirs(char *path)
{
    for (char *p = path + 1; *p; p++)
    {
        if (*p == '/')
        {
            *p = 0;
            mkdir(path, 0755);
            *p = '/';
        }
    }
    mkdir(path, 0755);
}

static void build_edid(const Monitor *m, unsigned char edid[128])
{
    memset(edid, 0, 128);
    static const unsigned char header[8] = { 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x00 };
    memcpy(edid, header, 8);
    int c1 = (toupper((unsigned char)m->pnp[0]) - 'A' + 1) & 0x1F;
    int c2 = (toupper((unsigned char)m->pnp[1]) - 'A' + 1) & 0x1F;
    int c3 = (toupper((unsigned char)m->pnp[2]) - 'A' + 1) & 0x1F;
    uint16_t vendor = (uint16_t)((c1 << 10) | (c2 << 5) | c3);
    edid[8] = (unsigned char)(vendor >> 8);
    edid[9] = (unsigned char)(vendor & 0xFF);
    unsigned product = (unsigned)strtoul(m->pnp + (strlen(m->pnp) > 3 ? 3 : strlen(m->pnp)), NULL, 16);
    edid[10] = (unsigned char)(product & 0xFF);
    edid[11] = (unsigned char)(product >> 8);
    edid[18] = 1;
    edid[19] = 4;
    /* Descriptors: 0xFC monitor name, 0xFF serial number (13 bytes, ended by 0x0A and padded with spaces). */
    const char *texts[2] = { m->model, m->serial };
    const unsigned char tags[2] = { 0xFC, 0xFF };
    for (int d = 0; d < 2; d++)
    {
        unsigned char *desc = edid + 54 + 18 * (d + 1);
        desc[3] = tags[d];
        size_t n = strlen(texts[d]);
        for (size_t i = 0; i < 13; i++)
        {
            desc[5 + i] = i < n ? (unsigned char)texts[d][i] : (i == n ? 0x0A : 0x20);
        }
    }
    unsigned sum = 0;
    for (int i = 0; i < 127; i++)
    {
        sum += edid[i];
    }
    edid[127] = (unsigned char)((256 - (sum & 0xFF)) & 0xFF);
}

static void lower(char *s)
{
    for (; *s; s++)
    {
        *s = (char)tolower((unsigned char)*s);
    }
}

static void write_edids(void)
{
    const char *root = getenv("MONO_REGISTRY_PATH");
    if (!root || !*root)
    {
        return;
    }
    static const char b64[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    for (int i = 0; i < monitor_count; i++)
    {
        Monitor *m = &monitors[i];
        if (!m->pnp[0])
        {
            continue;
        }
        char key[512], path[1024];
        snprintf(key, sizeof(key), "system/currentcontrolset/enum/display/%s/%s/device parameters", m->pnp, m->instance);
        lower(key);
        snprintf(path, sizeof(path), "%s/LocalMachine/%s", root, key);
        make_dirs(path);
        unsigned char edid[128];
        build_edid(m, edid);
        char text[200];
        size_t t = 0;
        for (int j = 0; j < 128; j += 3)
        {
            unsigned v = edid[j] << 16 | (j + 1 < 128 ? edid[j + 1] << 8 : 0) | (j + 2 < 128 ? edid[j + 2] : 0);
            text[t++] = b64[(v >> 18) & 63];
            text[t++] = b64[(v >> 12) & 63];
            text[t++] = j + 1 < 128 ? b64[(v >> 6) & 63] : '=';
            text[t++] = j + 2 < 128 ? b64[v & 63] : '=';
        }
        text[t] = 0;
        strncat(path, "/values.xml", sizeof(path) - strlen(path) - 1);
        FILE *f = fopen(path, "w");
        if (f)
        {
            fprintf(f, m->no_edid ? "<values>\n</values>" : "<values>\n<value name=\"EDID\"\ntype=\"bytearray\">%s</value>\n</values>", text);
            fclose(f);
        }
    }
}


/* Reads the description again when it changed; every call goes through here first. */
static void load(void)
{
    const char *file = getenv("DWC_MONITORS");
    struct stat st;
    if (!file || stat(file, &st) != 0)
    {
        if (loaded_size != -1)
        {
            for (int i = 0; i < monitor_count; i++)
            {
                free(monitors[i].caps);
            }
            monitor_count = 0;
            power_known = 0;
            loaded_size = -1;
        }
        return;
    }
    FILE *f = fopen(file, "r");
    if (!f)
    {
        return;
    }
    char *text = malloc((size_t)st.st_size + 1);
    size_t n = fread(text, 1, (size_t)st.st_size, f);
    text[n] = 0;
    fclose(f);
    if (loaded_text && st.st_size == loaded_size && st.st_mtim.tv_sec == loaded_mtime.tv_sec
        && st.st_mtim.tv_nsec == loaded_mtime.tv_nsec && strcmp(text, loaded_text) == 0)
    {
        free(text);
        return;
    }
    for (int i = 0; i < monitor_count; i++)
    {
        free(monitors[i].caps);
    }
    monitor_count = 0;
    power_known = 0;
    power_ac = -1;
    free(loaded_text);
    loaded_text = strdup(text);
    loaded_size = st.st_size;
    loaded_mtime = st.st_mtim;

    char *save = NULL;
    for (char *line = strtok_r(text, "\r\n", &save); line; line = strtok_r(NULL, "\r\n", &save))
    {
        trim(line);
        if (!*line || *line == '#')
        {
            continue;
        }
        if (strncmp(line, "power=", 6) == 0)
        {
            parse_power(line);
        }
        else
        {
            parse_monitor(line);
        }
    }
    free(text);
    write_edids();
}

/* --- Helpers --- */

static void to_wide(WCHAR *dst, size_t count, const char *src)
{
    size_t i = 0;
    for (; i + 1 < count && src[i]; i++)
    {
        dst[i] = (unsigned char)src[i];
    }
    dst[i] = 0;
}

static void from_wide(char *dst, size_t count, const WCHAR *src)
{
    size_t i = 0;
    for (; i + 1 < count && src[i]; i++)
    {
        dst[i] = (char)src[i];
    }
    dst[i] = 0;
}

/* Adapters are the distinct device names, in the order they are described. */
static int adapter_count(void)
{
    int count = 0;
    for (int i = 0; i < monitor_count; i++)
    {
        int seen = 0;
        for (int j = 0; j < i; j++)
        {
            seen |= strcmp(monitors[j].device, monitors[i].device) == 0;
        }
        count += !seen;
    }
    return count;
}

static const char *adapter_name(int index)
{
    int count = 0;
    for (int i = 0; i < monitor_count; i++)
    {
        int seen = 0;
        for (int j = 0; j < i; j++)
        {
            seen |= strcmp(monitors[j].device, monitors[i].device) == 0;
        }
        if (!seen && count++ == index)
        {
            return monitors[i].device;
        }
    }
    return NULL;
}

static int adapter_index(const char *name)
{
    for (int a = 0, n = adapter_count(); a < n; a++)
    {
        if (strcasecmp(adapter_name(a), name) == 0)
        {
            return a;
        }
    }
    return -1;
}

/* The index-th monitor attached to an adapter. */
static Monitor *adapter_monitor(const char *name, int index)
{
    for (int i = 0; i < monitor_count; i++)
    {
        if (strcasecmp(monitors[i].device, name) == 0 && index-- == 0)
        {
            return &monitors[i];
        }
    }
    return NULL;
}

static int adapter_monitor_count(const char *name)
{
    int count = 0;
    while (adapter_monitor(name, count))
    {
        count++;
    }
    return count;
}

static Monitor *physical_monitor(void *handle)
{
    intptr_t i = (intptr_t)handle - PHYSICAL_BASE;
    return i >= 0 && i < monitor_count ? &monitors[i] : NULL;
}

static const char *hmonitor_adapter(void *hmonitor)
{
    intptr_t a = (intptr_t)hmonitor - HMONITOR_BASE;
    return a >= 0 && a < adapter_count() ? adapter_name((int)a) : NULL;
}


/* --- user32: devices, monitors --- */

typedef struct
{
    uint32_t cb;
    WCHAR DeviceName[32];
    WCHAR DeviceString[128];
    uint32_t StateFlags;
    WCHAR DeviceID[128];
    WCHAR DeviceKey[128];
} DISPLAY_DEVICEW;

int EnumDisplayDevicesW(const WCHAR *lpDevice, uint32_t iDevNum, DISPLAY_DEVICEW *dd, uint32_t dwFlags)
{
    load();
    char text[300];
    if (!dd)
    {
        return 0;
    }
    if (!lpDevice)
    {
        const char *name = adapter_name((int)iDevNum);
        if (!name)
        {
            return 0;
        }
        to_wide(dd->DeviceName, 32, name);
        to_wide(dd->DeviceString, 128, "Display Adapter");
        dd->StateFlags = 0x1 | (iDevNum == 0 ? 0x4 : 0);
        snprintf(text, sizeof(text), "\\Registry\\Machine\\System\\CurrentControlSet\\Control\\Video\\{00000000-0000-0000-0000-000000000000}\\%04u", iDevNum);
        to_wide(dd->DeviceKey, 128, text);
        return 1;
    }
    char name[64];
    from_wide(name, sizeof(name), lpDevice);
    Monitor *m = adapter_monitor(name, (int)iDevNum);
    if (!m)
    {
        return 0;
    }
    snprintf(text, sizeof(text), "%s\\Monitor%u", m->device, iDevNum);
    to_wide(dd->DeviceName, 32, text);
    to_wide(dd->DeviceString, 128, "Generic PnP Monitor");
    dd->StateFlags = 0x1 | 0x2;
    if ((dwFlags & 0x1) && !m->pnp[0])
    {
        text[0] = 0;
    }
    else if (dwFlags & 0x1)
    {
        snprintf(text, sizeof(text), "\\\\?\\DISPLAY#%s#%s#{e6f07b5f-ee97-4a90-b076-33f57bf4eaa7}", m->pnp, m->instance);
    }
    else
    {
        snprintf(text, sizeof(text), "MONITOR\\%s\\{4d36e96e-e325-11ce-bfc1-08002be10318}\\%04d", m->pnp, (int)(m - monitors));
    }
    to_wide(dd->DeviceID, 128, text);
    snprintf(text, sizeof(text), "\\Registry\\Machine\\System\\CurrentControlSet\\Control\\Class\\{4d36e96e-e325-11ce-bfc1-08002be10318}\\%04d", (int)(m - monitors));
    to_wide(dd->DeviceKey, 128, text);
    return 1;
}

typedef struct
{
    int32_t x, y;
} POINT;

/* flags: 0 = MONITOR_DEFAULTTONULL, 2 = MONITOR_DEFAULTTONEAREST */
void *MonitorFromPoint(POINT pt, uint32_t flags)
{
    load();
    int best = -1;
    long best_distance = 0;
    for (int i = 0; i < monitor_count; i++)
    {
        Monitor *m = &monitors[i];
        long dx = pt.x < m->x ? m->x - pt.x : (pt.x >= m->x + m->cur_w ? pt.x - (m->x + m->cur_w - 1) : 0);
        long dy = pt.y < m->y ? m->y - pt.y : (pt.y >= m->y + m->cur_h ? pt.y - (m->y + m->cur_h - 1) : 0);
        long distance = dx * dx + dy * dy;
        if (best < 0 || distance < best_distance)
        {
            best = i;
            best_distance = distance;
        }
    }
    if (best < 0 || (best_distance > 0 && flags == 0))
    {
        return NULL;
    }
    return (void *)(intptr_t)(HMONITOR_BASE + adapter_index(monitors[best].device));
}


/* --- user32: display settings --- */

typedef struct
{
    WCHAR dmDeviceName[32];
    uint16_t dmSpecVersion;
    uint16_t dmDriverVersion;
    uint16_t dmSize;
    uint16_t dmDriverExtra;
    uint32_t dmFields;
    int32_t dmPositionX;
    int32_t dmPositionY;
    uint32_t dmDisplayOrientation;
    uint32_t dmDisplayFixedOutput;
    int16_t dmColor;
    int16_t dmDuplex;
    int16_t dmYResolution;
    int16_t dmTTOption;
    int16_t dmCollate;
    WCHAR dmFormName[32];
    uint16_t dmLogPixels;
    uint32_t dmBitsPerPel;
    uint32_t dmPelsWidth;
    uint32_t dmPelsHeight;
    uint32_t dmDisplayFlags;
    uint32_t dmDisplayFrequency;
    uint32_t dmICMMethod;
    uint32_t dmICMIntent;
    uint32_t dmMediaType;
    uint32_t dmDitherType;
    uint32_t dmReserved1;
    uint32_t dmReserved2;
    uint32_t dmPanningWidth;
    uint32_t dmPanningHeight;
} DEVMODEW;

#define DM_POSITION 0x00000020
#define DM_DISPLAYORIENTATION 0x00000080
#define DM_BITSPERPEL 0x00040000
#define DM_PELSWIDTH 0x00080000
#define DM_PELSHEIGHT 0x00100000
#define DM_DISPLAYFREQUENCY 0x00400000

static Monitor *monitor_of_device(const WCHAR *lpszDeviceName)
{
    if (!lpszDeviceName)
    {
        return monitor_count > 0 ? &monitors[0] : NULL;
    }
    char name[64];
    from_wide(name, sizeof(name), lpszDeviceName);
    return adapter_monitor(name, 0);
}

/* iModeNum: only -1, the current settings. */
int EnumDisplaySettingsW(const WCHAR *lpszDeviceName, uint32_t iModeNum, DEVMODEW *dm)
{
    load();
    Monitor *m = monitor_of_device(lpszDeviceName);
    if (!m || !dm || iModeNum != 0xFFFFFFFFu)
    {
        return 0;
    }
    to_wide(dm->dmDeviceName, 32, m->device);
    dm->dmSize = (uint16_t)sizeof(DEVMODEW);
    dm->dmFields = DM_POSITION | DM_DISPLAYORIENTATION | DM_BITSPERPEL | DM_PELSWIDTH | DM_PELSHEIGHT | DM_DISPLAYFREQUENCY;
    dm->dmPositionX = m->x;
    dm->dmPositionY = m->y;
    dm->dmDisplayOrientation = (uint32_t)m->orientation;
    dm->dmBitsPerPel = 32;
    dm->dmPelsWidth = (uint32_t)m->cur_w;
    dm->dmPelsHeight = (uint32_t)m->cur_h;
    dm->dmDisplayFrequency = (uint32_t)m->hz;
    return 1;
}

/* A mode is accepted when its size is the native one turned as its orientation says. */
int32_t ChangeDisplaySettingsExW(const WCHAR *lpszDeviceName, DEVMODEW *dm, void *hwnd, uint32_t dwflags, void *lParam)
{
    load();
    Monitor *m = monitor_of_device(lpszDeviceName);
    if (!m || !dm || dm->dmDisplayOrientation > 3)
    {
        return DISP_CHANGE_BADPARAM;
    }
    int turned = dm->dmDisplayOrientation % 2 == 1;
    uint32_t w = (uint32_t)(turned ? m->h : m->w), h = (uint32_t)(turned ? m->w : m->h);
    if (dm->dmPelsWidth != w || dm->dmPelsHeight != h
        || ((dm->dmFields & DM_DISPLAYFREQUENCY) && dm->dmDisplayFrequency != 0 && dm->dmDisplayFrequency != (uint32_t)m->hz))
    {
        return DISP_CHANGE_BADMODE;
    }
    for (int i = 0; i < monitor_count; i++)
    {
        if (strcasecmp(monitors[i].device, m->device) == 0)
        {
            monitors[i].orientation = (int)dm->dmDisplayOrientation;
            monitors[i].cur_w = (int)w;
            monitors[i].cur_h = (int)h;
        }
    }
    return DISP_CHANGE_SUCCESSFUL;
}

/* --- user32: DisplayConfig (paths, target names, HDR) --- */

typedef struct
{
    uint32_t LowPart;
    int32_t HighPart;
} LUID;

typedef struct
{
    LUID adapterId;
    uint32_t id;
    uint32_t modeInfoIdx;
    uint32_t statusFlags;
} PATH_SOURCE_INFO;

typedef struct
{
    LUID adapterId;
    uint32_t id;
    uint32_t modeInfoIdx;
    int32_t outputTechnology;
    int32_t rotation;
    int32_t scaling;
    uint32_t refreshNumerator, refreshDenominator;
    int32_t scanLineOrdering;
    int32_t targetAvailable;
    uint32_t statusFlags;
} PATH_TARGET_INFO;

typedef struct
{
    PATH_SOURCE_INFO sourceInfo;
    PATH_TARGET_INFO targetInfo;
    uint32_t flags;
} PATH_INFO;

typedef struct
{
    int32_t type;
    uint32_t size;
    LUID adapterId;
    uint32_t id;
} DEVICE_INFO_HEADER;

typedef struct
{
    DEVICE_INFO_HEADER header;
    uint32_t flags;
    int32_t outputTechnology;
    uint16_t edidManufactureId;
    uint16_t edidProductCodeId;
    uint32_t connectorInstance;
    WCHAR monitorFriendlyDeviceName[64];
    WCHAR monitorDevicePath[128];
} TARGET_DEVICE_NAME;

typedef struct
{
    DEVICE_INFO_HEADER header;
    uint32_t value;
    int32_t colorEncoding;
} ADVANCED_COLOR_INFO;

typedef struct
{
    DEVICE_INFO_HEADER header;
    uint32_t value;
} SET_ADVANCED_COLOR_STATE;

/* The adapter's LUID and the path's target id = 0x100 + monitor index. */
#define ADAPTER_LUID 0x0000D2A1u
#define TARGET_BASE 0x100u

int32_t GetDisplayConfigBufferSizes(uint32_t flags, uint32_t *numPathArrayElements, uint32_t *numModeInfoArrayElements)
{
    load();
    if (!numPathArrayElements || !numModeInfoArrayElements)
    {
        return ERROR_INVALID_PARAMETER;
    }
    *numPathArrayElements = (uint32_t)monitor_count;
    *numModeInfoArrayElements = (uint32_t)(2 * monitor_count);
    return ERROR_SUCCESS;
}

int32_t QueryDisplayConfig(uint32_t flags, uint32_t *numPathArrayElements, PATH_INFO *paths,
                           uint32_t *numModeInfoArrayElements, void *modes, void *currentTopologyId)
{
    load();
    if (!numPathArrayElements || !numModeInfoArrayElements || !paths || !modes)
    {
        return ERROR_INVALID_PARAMETER;
    }
    if (*numPathArrayElements < (uint32_t)monitor_count || *numModeInfoArrayElements < (uint32_t)(2 * monitor_count))
    {
        return ERROR_INSUFFICIENT_BUFFER;
    }
    for (int i = 0; i < monitor_count; i++)
    {
        PATH_INFO *p = &paths[i];
        memset(p, 0, sizeof(*p));
        p->targetInfo.adapterId.LowPart = ADAPTER_LUID;
        p->targetInfo.id = TARGET_BASE + (uint32_t)i;
    }
    *numPathArrayElements = (uint32_t)monitor_count;
    *numModeInfoArrayElements = (uint32_t)(2 * monitor_count);
    return ERROR_SUCCESS;
}

static Monitor *target_monitor(const DEVICE_INFO_HEADER *h)
{
    if (h->adapterId.LowPart != ADAPTER_LUID || h->id < TARGET_BASE || h->id >= TARGET_BASE + (uint32_t)monitor_count)
    {
        return NULL;
    }
    return &monitors[h->id - TARGET_BASE];
}

int32_t DisplayConfigGetDeviceInfo(DEVICE_INFO_HEADER *h)
{
    load();
    if (!h)
    {
        return ERROR_INVALID_PARAMETER;
    }
    switch (h->type)
    {
    case 2: /* DISPLAYCONFIG_DEVICE_INFO_GET_TARGET_NAME */
    {
        Monitor *m = target_monitor(h);
        if (h->size < sizeof(TARGET_DEVICE_NAME) || !m)
        {
            return ERROR_INVALID_PARAMETER;
        }
        to_wide(((TARGET_DEVICE_NAME *)h)->monitorFriendlyDeviceName, 64, m->model);
        return ERROR_SUCCESS;
    }
    case 9: /* DISPLAYCONFIG_DEVICE_INFO_GET_ADVANCED_COLOR_INFO */
    {
        Monitor *m = target_monitor(h);
        if (h->size < sizeof(ADVANCED_COLOR_INFO) || !m)
        {
            return ERROR_INVALID_PARAMETER;
        }
        ADVANCED_COLOR_INFO *c = (ADVANCED_COLOR_INFO *)h;
        c->value = (m->hdr_supported ? 0x1u : 0) | (m->hdr_enabled ? 0x2u : 0);
        c->colorEncoding = 0;
        return ERROR_SUCCESS;
    }
    default:
        return ERROR_NOT_SUPPORTED;
    }
}

int32_t DisplayConfigSetDeviceInfo(DEVICE_INFO_HEADER *h)
{
    load();
    if (!h)
    {
        return ERROR_INVALID_PARAMETER;
    }
    if (h->type != 10) /* DISPLAYCONFIG_DEVICE_INFO_SET_ADVANCED_COLOR_STATE */
    {
        return ERROR_NOT_SUPPORTED;
    }
    Monitor *m = target_monitor(h);
    if (h->size < sizeof(SET_ADVANCED_COLOR_STATE) || !m)
    {
        return ERROR_INVALID_PARAMETER;
    }
    if (!m->hdr_supported)
    {
        return ERROR_NOT_SUPPORTED;
    }
    if (m->hdr_fail > 0)
    {
        m->hdr_fail--;
        return ERROR_GEN_FAILURE;
    }
    m->hdr_enabled = (((SET_ADVANCED_COLOR_STATE *)h)->value & 1) != 0;
    return ERROR_SUCCESS;
}


/* --- dxva2: physical monitors and VCP --- */

typedef struct
{
    void *hPhysicalMonitor;
    WCHAR szPhysicalMonitorDescription[128];
} PHYSICAL_MONITOR;

int GetNumberOfPhysicalMonitorsFromHMONITOR(void *hMonitor, uint32_t *count)
{
    load();
    const char *name = hmonitor_adapter(hMonitor);
    if (!name || !count)
    {
        return 0;
    }
    *count = (uint32_t)adapter_monitor_count(name);
    return 1;
}

int GetPhysicalMonitorsFromHMONITOR(void *hMonitor, uint32_t count, PHYSICAL_MONITOR *array)
{
    load();
    const char *name = hmonitor_adapter(hMonitor);
    if (!name || !array || count != (uint32_t)adapter_monitor_count(name))
    {
        return 0;
    }
    for (uint32_t i = 0; i < count; i++)
    {
        Monitor *m = adapter_monitor(name, (int)i);
        array[i].hPhysicalMonitor = (void *)(intptr_t)(PHYSICAL_BASE + (m - monitors));
        to_wide(array[i].szPhysicalMonitorDescription, 128, "Generic PnP Monitor");
    }
    return 1;
}

int DestroyPhysicalMonitors(uint32_t count, PHYSICAL_MONITOR *array)
{
    load();
    int ok = array != NULL;
    for (uint32_t i = 0; ok && i < count; i++)
    {
        ok = physical_monitor(array[i].hPhysicalMonitor) != NULL;
    }
    return ok;
}

/* The code type argument is taken by value as the callers pass it (0). */
int GetVCPFeatureAndVCPFeatureReply(void *handle, uint32_t code, uint32_t codeType, uint32_t *cur, uint32_t *max)
{
    load();
    Monitor *m = physical_monitor(handle);
    code &= 0xFF;
    if (!m || !m->has_vcp[code])
    {
        return 0;
    }
    if (cur)
    {
        *cur = m->vcp_cur[code];
    }
    if (max)
    {
        *max = m->vcp_max[code];
    }
    return 1;
}

int SetVCPFeature(void *handle, uint32_t code, uint32_t value)
{
    load();
    Monitor *m = physical_monitor(handle);
    code &= 0xFF;
    if (!m || !m->has_vcp[code])
    {
        return 0;
    }
    m->vcp_cur[code] = value;
    return 1;
}


/* --- gdi32: DDC/CI (NTSTATUS, 0 = success) --- */

uint32_t DDCCIGetVCPFeature(void *handle, uint32_t code, uint32_t codeType, uint32_t *cur, uint32_t *max)
{
    load();
    Monitor *m = physical_monitor(handle);
    if (!m)
    {
        return STATUS_GRAPHICS_INVALID_PHYSICAL_MONITOR_HANDLE;
    }
    if (m->ddc_fail > 0)
    {
        m->ddc_fail--;
        return STATUS_GRAPHICS_DDCCI_INVALID_DATA;
    }
    code &= 0xFF;
    if (!m->has_vcp[code])
    {
        return STATUS_GRAPHICS_DDCCI_VCP_NOT_SUPPORTED;
    }
    if (cur)
    {
        *cur = m->vcp_cur[code];
    }
    if (max)
    {
        *max = m->vcp_max[code];
    }
    return STATUS_SUCCESS;
}

uint32_t DDCCIGetCapabilitiesStringLength(void *handle, uint32_t *length)
{
    load();
    Monitor *m = physical_monitor(handle);
    if (!m)
    {
        return STATUS_GRAPHICS_INVALID_PHYSICAL_MONITOR_HANDLE;
    }
    if (!m->caps || !length)
    {
        return STATUS_INVALID_PARAMETER;
    }
    *length = (uint32_t)strlen(m->caps) + 1;
    return STATUS_SUCCESS;
}

uint32_t DDCCIGetCapabilitiesString(void *handle, char *buffer, uint32_t length)
{
    load();
    Monitor *m = physical_monitor(handle);
    if (!m)
    {
        return STATUS_GRAPHICS_INVALID_PHYSICAL_MONITOR_HANDLE;
    }
    if (!m->caps || !buffer)
    {
        return STATUS_INVALID_PARAMETER;
    }
    if (length < strlen(m->caps) + 1)
    {
        return STATUS_BUFFER_TOO_SMALL;
    }
    memcpy(buffer, m->caps, strlen(m->caps) + 1);
    return STATUS_SUCCESS;
}


/* --- kernel32: power --- */

typedef struct
{
    uint8_t ACLineStatus;
    uint8_t BatteryFlag;
    uint8_t BatteryLifePercent;
    uint8_t SystemStatusFlag;
    uint32_t BatteryLifeTime;
    uint32_t BatteryFullLifeTime;
} SYSTEM_POWER_STATUS;

int GetSystemPowerStatus(SYSTEM_POWER_STATUS *status)
{
    load();
    if (!status)
    {
        return 0;
    }
    memset(status, 0, sizeof(*status));
    status->ACLineStatus = power_known && power_ac >= 0 ? (uint8_t)(power_ac != 0) : 255;
    return 1;
}


/* Stand-in for the Windows functions that Selrodex.Core calls (Win32PInvoke.cs): kernel32's
 * application restart and recovery, user32's GetCapture, powrprof's power-scheme writes, and
 * bthprops' Bluetooth radio and device functions.
 *
 * Bluetooth: one radio exists when the environment variable WIN32NATIVE_BLUETOOTH_DEVICES is set.
 * It lists the radio's remote devices as "name=class-of-device" separated by ';', for example
 * "K480 Keyboard=0x540;Phone=0x20C". Devices start unpaired; pairing (authentication answered
 * through the registered callback), enabling the HID service and removal change their state. The
 * list is read again, and the states reset, whenever the variable's value changes.
 *
 * Recovery: WerRunRecovery() does what Windows Error Reporting does when the application fails:
 * it calls the registered recovery callback and returns 1 when the callback reported success
 * through ApplicationRecoveryFinished, 0 for failure, -1 when nothing is registered or finished. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define S_OK 0
#define E_FAIL ((int32_t)0x80004005)
#define E_INVALIDARG ((int32_t)0x80070057)
#define ERROR_INVALID_PARAMETER 0x57
#define ERROR_NOT_FOUND 0x490
#define ERROR_DEVICE_NOT_CONNECTED 0x48F
#define ERROR_CANCELLED 0x4C7
#define ERROR_NO_MORE_ITEMS 0x103
#define ERROR_REVISION_MISMATCH 0x4D8
#define ERROR_SERVICE_DOES_NOT_EXIST 0x424

/* ---- kernel32: restart and recovery ---- */

typedef uint32_t (*recovery_callback)(void *);

static int s_restart_registered;
static recovery_callback s_recovery_callback;
static void *s_recovery_parameter;
static int s_in_recovery, s_recovery_result = -1;

int32_t RegisterApplicationRestart(const uint16_t *command_line, uint32_t flags)
{
    int length = 0;
    while (command_line && command_line[length]) length++;
    if (length > 1024 || (flags & ~0xFu)) return E_INVALIDARG;
    s_restart_registered = 1;
    return S_OK;
}

int32_t UnregisterApplicationRestart(void)
{
    s_restart_registered = 0;
    return S_OK;
}

int32_t RegisterApplicationRecoveryCallback(recovery_callback callback, void *parameter, uint32_t ping_interval, uint32_t flags)
{
    if (!callback || ping_interval > 5 * 60 * 1000 || flags) return E_INVALIDARG;
    s_recovery_callback = callback;
    s_recovery_parameter = parameter;
    return S_OK;
}

int32_t UnregisterApplicationRecoveryCallback(void)
{
    s_recovery_callback = NULL;
    return S_OK;
}

int32_t ApplicationRecoveryInProgress(int32_t *canceled)
{
    if (!s_in_recovery || !canceled) return E_FAIL;
    *canceled = 0;
    return S_OK;
}

void ApplicationRecoveryFinished(int32_t success)
{
    if (s_in_recovery) s_recovery_result = success ? 1 : 0;
}

int32_t WerRunRecovery(void)
{
    if (!s_recovery_callback) return -1;
    s_recovery_result = -1;
    s_in_recovery = 1;
    s_recovery_callback(s_recovery_parameter);
    s_in_recovery = 0;
    return s_recovery_result;
}

/* ---- user32: no window of this process holds the mouse capture ---- */

void *GetCapture(void)
{
    return NULL;
}

/* ---- powrprof: the writes are checked and accepted ---- */

typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } guid_t;

uint32_t PowerWriteACValueIndex(void *root_key, const guid_t *scheme, const guid_t *subgroup, const guid_t *setting, uint32_t value)
{
    return (root_key || !scheme || !subgroup || !setting) ? ERROR_INVALID_PARAMETER : 0;
}

uint32_t PowerWriteDCValueIndex(void *root_key, const guid_t *scheme, const guid_t *subgroup, const guid_t *setting, uint32_t value)
{
    return PowerWriteACValueIndex(root_key, scheme, subgroup, setting, value);
}

uint32_t PowerSetActiveScheme(void *root_key, const guid_t *scheme)
{
    return (root_key || !scheme) ? ERROR_INVALID_PARAMETER : 0;
}

/* ---- bthprops: one radio and the devices the environment lists ---- */

#define NAME_SIZE 248
#define MAX_DEVICES 16

typedef struct { uint16_t w[8]; } systemtime_t;

typedef struct
{
    uint32_t size;
    uint64_t address;
    uint32_t class_of_device;
    int32_t connected, remembered, authenticated;
    systemtime_t last_seen, last_used;
    uint16_t name[NAME_SIZE];
} device_info_t;

typedef struct
{
    uint32_t size;
    uint64_t address;
    uint16_t name[NAME_SIZE];
    uint32_t class_of_device;
    uint16_t lmp_subversion, manufacturer;
} radio_info_t;

typedef struct
{
    uint32_t size;
    int32_t return_authenticated, return_remembered, return_unknown, return_connected, issue_inquiry;
    uint8_t timeout_multiplier;
    void *radio;
} device_search_params_t;

typedef struct
{
    device_info_t device_info;
    int32_t authentication_method, io_capability, authentication_requirements;
    uint32_t numeric_value;
} auth_callback_params_t;

typedef struct
{
    uint64_t address;
    int32_t authentication_method;
    union { uint32_t numeric_value; uint8_t bytes[32]; } code;
    uint8_t negative_response;
} auth_response_t;

typedef int32_t (*auth_callback)(void *, auth_callback_params_t *);

typedef struct { device_search_params_t params; int next; } device_find_t;

static char s_radio, s_radio_find; /* their addresses are the handles */
static char *s_device_list;
static device_info_t s_devices[MAX_DEVICES];
static int s_device_count;
static int s_connectable = 1;
static auth_callback s_auth_callback;
static void *s_auth_parameter;
static uint64_t s_auth_address; /* 0: registered for every device */
static device_info_t *s_authenticating;
static auth_response_t s_response;
static int s_response_sent;

/* Reads the environment's device list again when it changed; returns 0 when there is no radio. */
static int load_devices(void)
{
    const char *list = getenv("WIN32NATIVE_BLUETOOTH_DEVICES");
    if (!list) return 0;
    if (s_device_list && strcmp(s_device_list, list) == 0) return 1;
    free(s_device_list);
    s_device_list = strdup(list);
    memset(s_devices, 0, sizeof s_devices);
    s_device_count = 0;
    for (const char *p = list; *p && s_device_count < MAX_DEVICES; )
    {
        const char *end = strchr(p, ';');
        const char *eq = memchr(p, '=', end ? (size_t)(end - p) : strlen(p));
        device_info_t *d = &s_devices[s_device_count];
        int n = 0;
        for (const char *c = p; c < (eq ? eq : (end ? end : p + strlen(p))) && n < NAME_SIZE - 1; c++)
            d->name[n++] = (unsigned char)*c;
        if (n > 0)
        {
            d->size = sizeof(device_info_t);
            d->address = 0x00A0C9000001ull + (uint64_t)s_device_count;
            d->class_of_device = eq ? (uint32_t)strtoul(eq + 1, NULL, 0) : 0;
            s_device_count++;
        }
        if (!end) break;
        p = end + 1;
    }
    return 1;
}

static int is_radio(void *radio) { return radio == NULL || radio == &s_radio; }

static device_info_t *find_device(uint64_t address)
{
    if (!load_devices()) return NULL;
    for (int i = 0; i < s_device_count; i++)
        if (s_devices[i].address == address) return &s_devices[i];
    return NULL;
}

void *BluetoothFindFirstRadio(const uint32_t *params, void **radio)
{
    *radio = NULL;
    if (!params || *params != sizeof(uint32_t) || !load_devices()) return NULL;
    *radio = &s_radio;
    return &s_radio_find;
}

int32_t BluetoothFindNextRadio(void *find, void **radio)
{
    *radio = NULL;
    return 0;
}

int32_t BluetoothFindRadioClose(void *find)
{
    return find == &s_radio_find;
}

uint32_t BluetoothGetRadioInfo(void *radio, radio_info_t *info)
{
    if (radio != &s_radio || !info) return ERROR_INVALID_PARAMETER;
    if (info->size != sizeof(radio_info_t)) return ERROR_REVISION_MISMATCH;
    static const char name[] = "Win32Native radio";
    memset(info->name, 0, sizeof info->name);
    for (int i = 0; name[i]; i++) info->name[i] = (unsigned char)name[i];
    info->address = 0x00A0C9000000ull;
    info->class_of_device = 0x10C; /* computer, laptop */
    return 0;
}

static int device_matches(const device_search_params_t *p, const device_info_t *d)
{
    return (p->return_authenticated && d->authenticated) || (p->return_remembered && d->remembered)
        || (p->return_connected && d->connected) || (p->return_unknown && !d->remembered && !d->authenticated);
}

int32_t BluetoothFindNextDevice(device_find_t *find, device_info_t *info)
{
    if (!find || !info || info->size != sizeof(device_info_t)) return 0;
    while (find->next < s_device_count)
    {
        const device_info_t *d = &s_devices[find->next++];
        if (device_matches(&find->params, d))
        {
            *info = *d;
            return 1;
        }
    }
    return 0;
}

void *BluetoothFindFirstDevice(const device_search_params_t *params, device_info_t *info)
{
    if (!params || params->size != sizeof(device_search_params_t) || !is_radio(params->radio) || !load_devices())
        return NULL;
    device_find_t *find = calloc(1, sizeof(device_find_t));
    find->params = *params;
    if (!BluetoothFindNextDevice(find, info))
    {
        free(find);
        return NULL;
    }
    return find;
}

int32_t BluetoothFindDeviceClose(device_find_t *find)
{
    free(find);
    return find != NULL;
}

uint32_t BluetoothUpdateDeviceRecord(const device_info_t *info)
{
    if (!info || info->size != sizeof(device_info_t)) return ERROR_INVALID_PARAMETER;
    return find_device(info->address) ? 0 : ERROR_NOT_FOUND;
}

uint32_t BluetoothRemoveDevice(const uint64_t *address)
{
    device_info_t *d = address ? find_device(*address) : NULL;
    if (!d || !(d->authenticated || d->remembered)) return ERROR_NOT_FOUND;
    d->authenticated = d->remembered = d->connected = 0;
    return 0;
}

uint32_t BluetoothSetServiceState(void *radio, const device_info_t *info, const guid_t *service, uint32_t flags)
{
    static const guid_t hid = { 0x00001124, 0x0000, 0x1000, { 0x80, 0x00, 0x00, 0x80, 0x5F, 0x9B, 0x34, 0xFB } };
    device_info_t *d = info ? find_device(info->address) : NULL;
    if (!is_radio(radio) || !d || !service) return ERROR_INVALID_PARAMETER;
    if (memcmp(service, &hid, sizeof hid) != 0) return ERROR_SERVICE_DOES_NOT_EXIST;
    if (!d->authenticated) return ERROR_NOT_FOUND;
    d->connected = flags & 1;
    return 0;
}

uint32_t BluetoothRegisterForAuthenticationEx(const device_info_t *info, void **handle, auth_callback callback, void *parameter)
{
    if (!handle || !callback) return ERROR_INVALID_PARAMETER;
    s_auth_callback = callback;
    s_auth_parameter = parameter;
    s_auth_address = info ? info->address : 0;
    *handle = &s_auth_callback;
    return 0;
}

int32_t BluetoothUnregisterAuthentication(void *handle)
{
    if (handle != &s_auth_callback) return 0;
    s_auth_callback = NULL;
    return 1;
}

uint32_t BluetoothSendAuthenticationResponseEx(void *radio, const auth_response_t *response)
{
    if (!is_radio(radio) || !response || !s_authenticating || response->address != s_authenticating->address)
        return ERROR_INVALID_PARAMETER;
    s_response = *response;
    s_response_sent = 1;
    return 0;
}

/* Numeric comparison: the callback sees a number and the device is paired when the response
 * confirms that same number. */
uint32_t BluetoothAuthenticateDeviceEx(void *parent, void *radio, device_info_t *info, void *oob_data, int32_t requirements)
{
    if (!is_radio(radio) || !info || info->size != sizeof(device_info_t)) return ERROR_INVALID_PARAMETER;
    device_info_t *d = find_device(info->address);
    if (!d) return ERROR_DEVICE_NOT_CONNECTED;
    if (d->authenticated) return ERROR_NO_MORE_ITEMS;
    if (!s_auth_callback || (s_auth_address && s_auth_address != d->address)) return ERROR_CANCELLED;

    auth_callback_params_t params;
    memset(&params, 0, sizeof params);
    params.device_info = *d;
    params.authentication_method = 3; /* numeric comparison */
    params.io_capability = (d->class_of_device & 0x540) == 0x540 ? 2 : 3; /* keyboard only, or none */
    params.authentication_requirements = requirements;
    params.numeric_value = (uint32_t)(d->address % 1000000);
    s_authenticating = d;
    s_response_sent = 0;
    s_auth_callback(s_auth_parameter, &params);
    s_authenticating = NULL;

    if (!s_response_sent || s_response.negative_response || s_response.authentication_method != params.authentication_method
        || s_response.code.numeric_value != params.numeric_value)
        return ERROR_CANCELLED;
    d->authenticated = d->remembered = 1;
    *info = *d;
    return 0;
}

int32_t BluetoothIsConnectable(void *radio)
{
    return is_radio(radio) && load_devices() && s_connectable;
}

int32_t BluetoothEnableIncomingConnections(void *radio, int32_t enabled)
{
    if (!is_radio(radio) || !load_devices()) return 0;
    s_connectable = enabled != 0;
    return 1;
}

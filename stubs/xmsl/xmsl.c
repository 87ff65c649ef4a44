/*
 * Stand-in for the video board's native XMSL / LBoard library (libxmsl.so), so that the device
 * daemon (015) runs on a machine without the board. It is no video engine: it keeps the board's
 * state in memory (modules, links, started sources, drawings, LCD text, LEDs, audio volumes and
 * mutes, user IO) and answers from that state with the codes 015 checks. It also writes the SRT
 * statistics log that the web UI's SRT charts and CSV download read, /tmp/logs/QUALETRO.SRTStats.csv:
 * every 10 seconds a line for each started SRT net server, with the counters Xmsl_GetModuleStats gives.
 * A file writer (Dst_WriteFile) writes while a started source feeds it: it then creates its file, empty,
 * as <dir>/<base name>[_<local date>].<mp4|mov|raw> from its parameters and reports it opened; it reports
 * it closed, with the time it was open, when no started source feeds it any more or it is destroyed.
 * An external module (Dst_External) that a started source feeds gets its next-buffer callback with a buffer
 * at the source's 60 frames a second divided by its link's fps divisor; Xmsl_WriteNextFrameToImageFile
 * writes a plain grey picture of the module's frame size, as PNG or JPEG.
 *
 * Environment:
 *   QUALETRO_ROOT    folder that stands for / in the SRT statistics log's path (as for the rest of the unit)
 *   XMSL_STATE_FILE  file rewritten with the whole state after every change (for a run or a test)
 *   XMSL_BUTTONS     FIFO or file read line by line; each line presses and releases one front-panel
 *                    button, given by number 0-5 or user IO id (e.g. 2048)
 *   XMSL_SUBSYSTEM_ID  board subsystem id reported (default 0x0600102B, a 10-bit encoder)
 *   XMSL_SERIAL      serial number reported (default "STANDIN0001")
 *   XMSL_VIN_COUNT   video inputs with a 1920x1080p60 signal (default 2; 0 on the decoder, 0x0602102B)
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <sys/stat.h>

typedef int BOOL;

enum { RET_OK = 0, RET_FAIL = 1, RET_BAD_PARAMETER = 2, RET_INVALID_OPERATION = 5, RET_INPUT_PORT_NOT_AVAILABLE = 12,
       RET_DEVICE_NOT_PRESENT = 16, RET_MODULE_INVALID = 21, RET_ENUMERATION_ENDED = 22, RET_INVALID_MODULE_CONNECTION = 28,
       RET_INVALID_MODULE_STATE = 32, RET_INVALID_USER_IO = 35 };

static const char *module_type_names[] = { "Src_Capture", "Src_NetClient", "Src_ReadFile", "Src_Drawing", "Dst_Display",
    "Dst_NetServer", "Dst_WriteFile", "Dst_External", "Compositor", "Src_External", "Src_AudioCapture", "Dst_AudioPlayback",
    "Dst_XWindow", "Src_XDisplay", "Src_ExternalAudio", "Dst_ExternalAudio" };
enum { SRC_CAPTURE = 0, SRC_NETCLIENT = 1, SRC_DRAWING = 3, DST_DISPLAY = 4, DST_NETSERVER = 5, DST_WRITEFILE = 6, DST_EXTERNAL = 7, SRC_AUDIO_CAPTURE = 10,
       DST_AUDIO_PLAYBACK = 11 };
enum { EVENT_NET_SERVER_READY = 2, EVENT_WR_FILE_CLOSED = 3, EVENT_VIDEO_IN_MODE_CHANGED = 4, EVENT_AUDIO_IN_MODE_CHANGED = 8,
       EVENT_WR_FILE_OPENED = 10, EVENT_BUTTON_STATE_CHANGED = 11 };

#pragma pack(push, 1)
typedef struct { int32_t type; void *private_data; } module_param_hdr;
#pragma pack(pop)
typedef struct { uint32_t width, height; } xsize;
typedef struct { int32_t x, y; } xpos;
typedef struct { xpos pos; xsize size; } xrect;
typedef struct { uint32_t num, den; } xrate;
typedef struct { module_param_hdr hdr; uint32_t port_index; } port_param;    /* capture, audio capture, display, audio playback */
typedef struct { module_param_hdr hdr; xsize frame_size; } sized_param;    /* drawing, external */
typedef struct { int32_t type; } link_param_hdr;
/* The start of the daemon's Xmsl_ModLinkVideoParam, up to its fps divisor (active when bit 0x10 is set). */
typedef struct { link_param_hdr hdr; uint32_t active_params; xrect src, dst, clip; int32_t scale_type; uint32_t fps_divisor; } link_video_param;
typedef void *(*next_buffer_cb)(void *user_data, void *buffer, uint64_t *ts_usec, BOOL eos);
/* The daemon's Xmsl_ExternalParam. */
typedef struct { module_param_hdr hdr; xsize frame_size; int32_t pixel_format; xrate frame_rate; next_buffer_cb callback; void *user_data; } external_param;
typedef struct { uint16_t build; uint8_t minor, major; } xversion;
typedef struct { int32_t sub_device_type; uint32_t id; char name[16]; } thermometer_info;
typedef struct {
    uint16_t device_id, vendor_id; uint32_t subsystem_id, asic_rev, pcb_rev;
    char product_name[64], serial_number[64], pcb_number[64], firmware_version[64];
    BOOL sys_proc_on_board, sys_proc_on_primary_bus, ext_proc_available;
    uint32_t local_memory, system_memory, max_aperture, chip_count, chip_index;
    char pins_release_date[12];
    uint32_t vin_count, vin_passthrough_count, vout_count, onboard_vout_count, ain_count, aout_count, thermometer_count;
    thermometer_info thermometers[8];
} device_info;
typedef struct { xsize frame_size; xrate frame_rate; BOOL interlaced; uint32_t pixel_clock, h_front, h_back, h_sync, v_front, v_back, v_sync;
                 BOOL h_polarity, v_polarity; } video_parameters;
typedef struct { uint32_t sample_rate, sample_size, channels; BOOL is_pcm; } audio_parameters;
typedef struct { uint32_t size; char product_name[64], serial_number[64]; uint32_t flags, pins_release_date; } lboard_info;
typedef struct { uint32_t volume; int32_t gain_db; BOOL muted; } volume_info;
typedef struct { uint32_t index; char family[64]; int32_t style; } font_face;
/* The counters of one SRT link, in the daemon's order (Xmsl_SrtStats): 11 totals, 17 of the last interval, 15 current values. */
typedef struct {
    uint64_t handle, time_stamp_ms;
    uint64_t total_packets, loss_packets, retrans_packets, ack_packets, nak_packets, drop_packets, send_duration_ms, other_totals[4];
    uint64_t interval_packets, interval_other_packets[5], interval_mbps_rate, interval_send_duration_ms, interval_other[6], interval_bytes,
             interval_bytes_lost, interval_bytes_retrans;
    uint64_t packet_send_period, flow_window, congestion_window, flight_size, rtt, mbps_bandwidth, available_buffer_bytes, mbps_max_bandwidth,
             max_segment_size, buffered_packets, buffered_ms, send_delay_ms, receive_delay_ms, reorder_tolerance, average_belated_time;
} srt_stats;
typedef struct { uint64_t time_usec, buffer_count, byte_count; srt_stats srt; } module_stats;
/* The start of the daemon's Xmsl_NetServerParam, up to its SRT fields. */
typedef struct {
    module_param_hdr hdr; xsize frame_size; int32_t pixel_format, protocol; uint16_t base_port, rtsp_port; char path[92];
    uint8_t mcast_address[4], mcast_ttl; char net_interface[128]; BOOL video, audio, rtmp_push; char rtmp_push_location[256];
    BOOL authentication; char user_name[256], password[256]; uint16_t net_channel_port; uint32_t net_channel_options;
    BOOL srt; uint32_t srt_latency_msec;
} net_server_param;
/* The start of the daemon's Xmsl_NetClientParam, up to its URL; displays and audio playbacks start as port_param. */
typedef struct { module_param_hdr hdr; int32_t protocol; char url[128]; } net_client_param;
/* The daemon's Xmsl_WriteFileParam; date format 0 is none, file format 0 raw, 1 MP4, 2 MOV. */
typedef struct {
    module_param_hdr hdr; xsize frame_size; int32_t pixel_format; char dir[120], base_name[20]; int32_t date_format, file_format;
    uint32_t max_time_secs, flags;
} write_file_param;
typedef void (*event_cb)(void *session, int event, void *data, void *user_data);
typedef struct { uint32_t active_params; event_cb callback; void *user_data; } session_param;
typedef struct { int32_t button_id; BOOL pressed; uint64_t previous_duration_usec; } button_event;
typedef struct { uint64_t module; BOOL ready; char url[512]; char sdp[2048]; } net_server_ready_event;
typedef struct { uint32_t port; BOOL signal_present; } in_mode_event;
typedef struct { uint64_t module, duration_usec; char path[256]; } wr_file_event;

#define MAX_MODULES 256
#define MAX_LINKS 512
#define AUDIO_PORTS 8
#define USER_IOS 16

typedef struct {
    uint64_t handle; int type; uint32_t port; int started; double start_time;
    xsize frame_size; int draw_count; char text[128]; int font; BOOL srt; uint32_t srt_latency_msec;
    write_file_param writer; int writing; double opened_at; char path[256];    /* a file writer's */
    next_buffer_cb callback; void *user_data; uint32_t fps_divisor; double last_buffer;    /* an external module's */
} module;
typedef struct { int used; uint64_t src, dst; uint32_t input; int media; } module_link;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int signals_reported;
static module modules[MAX_MODULES];
static module_link links[MAX_LINKS];
static uint64_t next_handle = 1;
static int session_open;
static session_param session;
static char lcd_text[2][21];
static int lcd_enabled;
static struct { int id; uint32_t period, on_time; BOOL repeat; } leds[USER_IOS];
static struct { uint32_t volume; BOOL muted; } audio_in[AUDIO_PORTS], audio_out[AUDIO_PORTS];
static uint32_t custom_state[4];
static double button_changed_at[6];
static uint64_t calling_back;    /* the external module whose callback runs */

static double now(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

static uint32_t env_uint(const char *name, uint32_t fallback)
{
    const char *value = getenv(name);
    return value && *value ? (uint32_t)strtoul(value, NULL, 0) : fallback;
}

/* The decoder board (subsystem 0x0602102B) has no video inputs. */
static uint32_t vin_count(void) { return env_uint("XMSL_VIN_COUNT", env_uint("XMSL_SUBSYSTEM_ID", 0x0600102B) == 0x0602102B ? 0 : 2); }

/* Rewrites XMSL_STATE_FILE with the current state; the caller holds the lock. */
static void dump_state(void)
{
    const char *path = getenv("XMSL_STATE_FILE");
    if (!path || !*path)
        return;
    char tmp[4096];
    snprintf(tmp, sizeof tmp, "%s.tmp", path);
    FILE *f = fopen(tmp, "w");
    if (!f)
        return;
    fprintf(f, "session %s\n", session_open ? "open" : "closed");
    for (int i = 0; i < MAX_MODULES; i++)
        if (modules[i].handle)
            fprintf(f, "module %llu %s port=%u started=%d drawings=%d text=\"%s\"\n", (unsigned long long)modules[i].handle,
                    module_type_names[modules[i].type], modules[i].port, modules[i].started, modules[i].draw_count, modules[i].text);
    for (int i = 0; i < MAX_LINKS; i++)
        if (links[i].used)
            fprintf(f, "link %llu %llu input=%u %s\n", (unsigned long long)links[i].src, (unsigned long long)links[i].dst,
                    links[i].input, links[i].media ? "video" : "audio");
    fprintf(f, "lcd enabled=%d\nlcd0 %s\nlcd1 %s\n", lcd_enabled, lcd_text[0], lcd_text[1]);
    for (int i = 0; i < USER_IOS; i++)
        if (leds[i].period)
            fprintf(f, "led %d period=%u on=%u repeat=%d\n", leds[i].id, leds[i].period, leds[i].on_time, leds[i].repeat);
    for (int i = 0; i < AUDIO_PORTS; i++)
        fprintf(f, "audio in %d volume=%u muted=%d out %d volume=%u muted=%d\n", i, audio_in[i].volume, audio_in[i].muted,
                i, audio_out[i].volume, audio_out[i].muted);
    fclose(f);
    rename(tmp, path);
}

static module *find_module(uint64_t handle)
{
    for (int i = 0; handle && i < MAX_MODULES; i++)
        if (modules[i].handle == handle)
            return &modules[i];
    return NULL;
}

static void raise_event(int event, void *data)
{
    if (session_open && session.callback)
        session.callback(&session, event, data, session.user_data);
}

/* ---- session and device ---- */

xversion Xmsl_GetVersion(void)
{
    xversion version = { 0, 74, 1 };
    return version;
}

static void *button_reader(void *arg);
static void *srt_stats_writer(void *arg);
static void *buffer_pump(void *arg);

int Xmsl_OpenSession(uint32_t device_index, session_param *param, void **session_handle)
{
    if (device_index != 0 || !param || !session_handle)
        return RET_BAD_PARAMETER;
    pthread_mutex_lock(&lock);
    if (session_open) {
        pthread_mutex_unlock(&lock);
        return RET_FAIL;
    }
    session = *param;
    session_open = 1;
    for (int i = 0; i < AUDIO_PORTS; i++)
        audio_in[i].volume = audio_out[i].volume = 50;
    dump_state();
    pthread_mutex_unlock(&lock);
    static int reader_started;
    if (!reader_started && getenv("XMSL_BUTTONS")) {
        pthread_t thread;
        reader_started = pthread_create(&thread, NULL, button_reader, NULL) == 0;
        if (reader_started)
            pthread_detach(thread);
    }
    static int writer_started;
    if (!writer_started) {
        pthread_t thread;
        writer_started = pthread_create(&thread, NULL, srt_stats_writer, NULL) == 0;
        if (writer_started)
            pthread_detach(thread);
    }
    static int pump_started;
    if (!pump_started) {
        pthread_t thread;
        pump_started = pthread_create(&thread, NULL, buffer_pump, NULL) == 0;
        if (pump_started)
            pthread_detach(thread);
    }
    *session_handle = &session;
    return RET_OK;
}

int Xmsl_CloseSession(void *session_handle)
{
    if (session_handle != &session)
        return RET_BAD_PARAMETER;
    pthread_mutex_lock(&lock);
    session_open = 0;
    memset(modules, 0, sizeof modules);
    memset(links, 0, sizeof links);
    dump_state();
    pthread_mutex_unlock(&lock);
    return RET_OK;
}

int Xmsl_GetDeviceInfo(void *session_handle, device_info *info)
{
    if (session_handle != &session || !info)
        return RET_BAD_PARAMETER;
    memset(info, 0, sizeof *info);
    info->device_id = 0x5330;
    info->vendor_id = 0x102B;
    info->subsystem_id = env_uint("XMSL_SUBSYSTEM_ID", 0x0600102B);
    info->asic_rev = 1;
    info->pcb_rev = 1;
    snprintf(info->product_name, sizeof info->product_name, "XMSL stand-in board");
    snprintf(info->serial_number, sizeof info->serial_number, "%s", getenv("XMSL_SERIAL") ? getenv("XMSL_SERIAL") : "STANDIN0001");
    snprintf(info->pcb_number, sizeof info->pcb_number, "PCB-0000");
    snprintf(info->firmware_version, sizeof info->firmware_version, "1.74.0");
    info->sys_proc_on_board = 1;
    info->local_memory = 2048;
    info->system_memory = 4096;
    info->chip_count = 1;
    snprintf(info->pins_release_date, sizeof info->pins_release_date, "2020-01-01");
    info->vin_count = vin_count();
    info->vout_count = 1;
    info->ain_count = vin_count() + 1;
    info->aout_count = 3;
    info->thermometer_count = 2;
    for (uint32_t i = 0; i < info->thermometer_count; i++) {
        info->thermometers[i].sub_device_type = i == 0 ? 1 : 2;
        info->thermometers[i].id = i;
        snprintf(info->thermometers[i].name, sizeof info->thermometers[i].name, i == 0 ? "Codec" : "FPGA");
    }
    return RET_OK;
}

/* The temperature follows the load: 40 C plus 1.5 C for each started module. */
int Xmsl_GetThermometerValue(void *session_handle, uint32_t id, int32_t *milli_celsius)
{
    if (session_handle != &session || id >= 2 || !milli_celsius)
        return RET_BAD_PARAMETER;
    pthread_mutex_lock(&lock);
    int started = 0;
    for (int i = 0; i < MAX_MODULES; i++)
        started += modules[i].handle && modules[i].started;
    pthread_mutex_unlock(&lock);
    *milli_celsius = 40000 + 1500 * started + 2000 * (int)id;
    return RET_OK;
}

int Xmsl_GetVideoInputParameters(void *session_handle, uint32_t port, video_parameters *params)
{
    if (session_handle != &session || !params)
        return RET_BAD_PARAMETER;
    if (port >= vin_count())
        return RET_INPUT_PORT_NOT_AVAILABLE;
    memset(params, 0, sizeof *params);
    params->frame_size.width = 1920;
    params->frame_size.height = 1080;
    params->frame_rate.num = 60000;
    params->frame_rate.den = 1000;
    params->pixel_clock = 148500000;
    params->h_front = 88; params->h_back = 148; params->h_sync = 44;
    params->v_front = 4; params->v_back = 36; params->v_sync = 5;
    params->h_polarity = params->v_polarity = 1;
    return RET_OK;
}

int Xmsl_GetAudioInputParameters(void *session_handle, uint32_t port, audio_parameters *params)
{
    if (session_handle != &session || !params)
        return RET_BAD_PARAMETER;
    if (port >= AUDIO_PORTS)
        return RET_INPUT_PORT_NOT_AVAILABLE;
    params->sample_rate = 48000;
    params->sample_size = 16;
    params->channels = 2;
    params->is_pcm = 1;
    return RET_OK;
}

/* Audio inputs: one digital (embedded) port per video input, then one analog port. Audio outputs:
 * port 0 is digital, ports 1 and 2 analog. All take 48 kHz stereo. */
int Xmsl_GetIoInfo(void *session_handle, int io_info_type, uint32_t port, int *io_type, int *formats)
{
    uint32_t first_analog = io_info_type == 0 ? vin_count() : 1, last_analog = io_info_type == 0 ? vin_count() : 2;
    if (session_handle != &session || !io_type || !formats || port > last_analog)
        return RET_BAD_PARAMETER;
    *io_type = port >= first_analog ? 1 : 0;
    *formats = 16;
    return RET_OK;
}

int Xmsl_GetAudioVolumeRange(void *session_handle, BOOL input, uint32_t port, uint32_t *min, uint32_t *max, int32_t *min_db, int32_t *max_db)
{
    if (session_handle != &session || port >= AUDIO_PORTS)
        return RET_BAD_PARAMETER;
    *min = 0;
    *max = 100;
    *min_db = input ? -2400 : -6000;
    *max_db = input ? 2400 : 0;
    return RET_OK;
}

static int lboard_device;

int LBoard_OpenDevice(uint32_t index, void **device)
{
    if (index != 0 || !device)
        return RET_DEVICE_NOT_PRESENT;
    *device = &lboard_device;
    return RET_OK;
}

int LBoard_CloseDevice(void *device) { return device == &lboard_device ? RET_OK : RET_BAD_PARAMETER; }

int LBoard_GetBoardInformation(void *device, lboard_info *info)
{
    if (device != &lboard_device || !info || info->size < sizeof *info)
        return RET_BAD_PARAMETER;
    snprintf(info->product_name, sizeof info->product_name, "XMSL stand-in board");
    snprintf(info->serial_number, sizeof info->serial_number, "%s", getenv("XMSL_SERIAL") ? getenv("XMSL_SERIAL") : "STANDIN0001");
    info->flags = 0;
    info->pins_release_date = (2020u << 16) | (1u << 8) | 1u;
    return RET_OK;
}

/* Custom calls 1-3 (wake on LAN, power button, auto restart) keep the 32-bit state they are given. */
int LBoard_CustomCall(void *device, uint32_t call_id, uint32_t *state, uint32_t size)
{
    if (device != &lboard_device || call_id < 1 || call_id > 3 || !state || size != sizeof(uint32_t))
        return RET_BAD_PARAMETER;
    pthread_mutex_lock(&lock);
    custom_state[call_id] = *state;
    pthread_mutex_unlock(&lock);
    return RET_OK;
}

/* ---- modules ---- */

int Xmsl_CreateModule(void *session_handle, const void *param, uint64_t *module_handle)
{
    if (session_handle != &session || !param || !module_handle)
        return RET_BAD_PARAMETER;
    const module_param_hdr *hdr = param;
    if (hdr->type < 0 || hdr->type > 15)
        return RET_BAD_PARAMETER;
    if (hdr->type == SRC_CAPTURE && ((const port_param *)param)->port_index >= vin_count())
        return RET_INPUT_PORT_NOT_AVAILABLE;
    pthread_mutex_lock(&lock);
    module *m = NULL;
    for (int i = 0; !m && i < MAX_MODULES; i++)
        if (!modules[i].handle)
            m = &modules[i];
    if (!m) {
        pthread_mutex_unlock(&lock);
        return 7; /* not enough memory */
    }
    memset(m, 0, sizeof *m);
    m->handle = next_handle++;
    m->type = hdr->type;
    if (hdr->type == SRC_CAPTURE || hdr->type == SRC_AUDIO_CAPTURE || hdr->type == DST_DISPLAY || hdr->type == DST_AUDIO_PLAYBACK)
        m->port = ((const port_param *)param)->port_index;
    if (hdr->type == SRC_DRAWING || hdr->type == 7 || hdr->type == 9)
        m->frame_size = ((const sized_param *)param)->frame_size;
    if (hdr->type == DST_NETSERVER && ((const net_server_param *)param)->srt) {
        m->srt = 1;
        m->srt_latency_msec = ((const net_server_param *)param)->srt_latency_msec;
    }
    if (hdr->type == SRC_NETCLIENT) {
        /* A net client keeps the URL it receives from, shown as its text. */
        snprintf(m->text, sizeof m->text, "%.127s", ((const net_client_param *)param)->url);
    }
    if (hdr->type == DST_WRITEFILE)
        m->writer = *(const write_file_param *)param;
    if (hdr->type == DST_EXTERNAL) {
        m->callback = ((const external_param *)param)->callback;
        m->user_data = ((const external_param *)param)->user_data;
    }
    m->font = -1;
    *module_handle = m->handle;
    int first = !signals_reported;
    signals_reported = 1;
    dump_state();
    pthread_mutex_unlock(&lock);
    if (first) {
        /* The board reports the signal on each video input (and the audio embedded in it), then on
         * the analog audio input, once the session's client is set up, which it shows by creating
         * its first module. */
        for (uint32_t port = 0; port <= vin_count(); port++) {
            in_mode_event signal = { port, 1 };
            if (port < vin_count())
                raise_event(EVENT_VIDEO_IN_MODE_CHANGED, &signal);
            raise_event(EVENT_AUDIO_IN_MODE_CHANGED, &signal);
        }
    }
    return RET_OK;
}

static wr_file_event close_file(module *m);
static void update_writers(void);

int Xmsl_DestroyModule(uint64_t handle)
{
    pthread_mutex_lock(&lock);
    while (handle && calling_back == handle) {    /* no callback after its module is gone */
        pthread_mutex_unlock(&lock);
        usleep(1000);
        pthread_mutex_lock(&lock);
    }
    module *m = find_module(handle);
    int ret = RET_MODULE_INVALID, closed = m && m->writing;
    wr_file_event event;
    if (closed)
        event = close_file(m);
    if (m) {
        for (int i = 0; i < MAX_LINKS; i++)
            if (links[i].used && (links[i].src == handle || links[i].dst == handle))
                links[i].used = 0;
        memset(m, 0, sizeof *m);
        ret = RET_OK;
        dump_state();
    }
    pthread_mutex_unlock(&lock);
    if (closed)
        raise_event(EVENT_WR_FILE_CLOSED, &event);
    update_writers();
    return ret;
}

int Xmsl_SetModuleParamEx(uint64_t handle, const int32_t *typed_param)
{
    pthread_mutex_lock(&lock);
    module *m = find_module(handle);
    int ret = !m ? RET_MODULE_INVALID : !typed_param || *typed_param != m->type ? RET_BAD_PARAMETER : RET_OK;
    pthread_mutex_unlock(&lock);
    return ret;
}

/* One entry point serves the video and the audio link overloads: the header tells them apart. */
int Xmsl_ConnectModule(uint64_t src, uint64_t dst, uint32_t input, const link_param_hdr *param, void *reserved)
{
    if (!param)
        return RET_BAD_PARAMETER;
    pthread_mutex_lock(&lock);
    int ret = RET_OK, first_input = 1;
    module *destination = find_module(dst);
    if (!find_module(src) || !destination || src == dst)
        ret = RET_MODULE_INVALID;
    for (int i = 0; ret == RET_OK && i < MAX_LINKS; i++)
        if (links[i].used && links[i].dst == dst) {
            first_input = 0;
            if (links[i].input == input && links[i].media == param->type)
                ret = RET_INVALID_MODULE_CONNECTION;
        }
    module_link *l = NULL;
    for (int i = 0; ret == RET_OK && !l && i < MAX_LINKS; i++)
        if (!links[i].used)
            l = &links[i];
    if (ret == RET_OK && !l)
        ret = 7;
    if (ret == RET_OK) {
        l->used = 1;
        l->src = src;
        l->dst = dst;
        l->input = input;
        l->media = param->type;
        if (param->type == 1 && (((const link_video_param *)param)->active_params & 0x10))
            destination->fps_divisor = ((const link_video_param *)param)->fps_divisor;
        dump_state();
    }
    int ready = ret == RET_OK && first_input && destination->type == DST_NETSERVER;
    pthread_mutex_unlock(&lock);
    if (ready) {
        /* A net server is ready once it has its first input. */
        net_server_ready_event event;
        memset(&event, 0, sizeof event);
        event.module = dst;
        event.ready = 1;
        snprintf(event.url, sizeof event.url, "rtsp://127.0.0.1/stream%llu", (unsigned long long)dst);
        raise_event(EVENT_NET_SERVER_READY, &event);
    }
    update_writers();
    return ret;
}

int Xmsl_DisconnectModule(uint64_t src, uint64_t dst, uint32_t input)
{
    pthread_mutex_lock(&lock);
    int ret = RET_INVALID_MODULE_CONNECTION;
    for (int i = 0; i < MAX_LINKS; i++)
        if (links[i].used && links[i].src == src && links[i].dst == dst && links[i].input == input) {
            links[i].used = 0;
            ret = RET_OK;
        }
    if (ret == RET_OK)
        dump_state();
    pthread_mutex_unlock(&lock);
    update_writers();
    return ret;
}

static int set_started(uint64_t handle, int started)
{
    pthread_mutex_lock(&lock);
    module *m = find_module(handle);
    /* Starting a running source (or stopping a stopped one) is accepted and changes nothing. */
    int ret = !m ? RET_MODULE_INVALID : RET_OK;
    if (ret == RET_OK && m->started != started) {
        m->started = started;
        m->start_time = now();
        dump_state();
    }
    pthread_mutex_unlock(&lock);
    update_writers();
    return ret;
}

int Xmsl_StartSource(uint64_t handle) { return set_started(handle, 1); }
int Xmsl_StopSource(uint64_t handle) { return set_started(handle, 0); }

/* The earliest start time of the started sources feeding a module, directly or not; 0 when none runs. */
static double running_since(uint64_t handle, int depth)
{
    module *m = find_module(handle);
    double since = m && m->started ? m->start_time : 0;
    for (int i = 0; m && depth < 16 && i < MAX_LINKS; i++)
        if (links[i].used && links[i].dst == handle) {
            double s = running_since(links[i].src, depth + 1);
            if (s > 0 && (since == 0 || s < since))
                since = s;
        }
    return since;
}

/* A writer's file, named from its parameters, is created; 0 when it cannot be. The caller holds the lock. */
static int open_file(module *m)
{
    static const char *extensions[] = { "raw", "mp4", "mov" };
    char date[32] = "";
    time_t t = time(NULL);
    struct tm local;
    if (m->writer.date_format != 0)
        strftime(date, sizeof date, "_%Y-%m-%d_%H-%M-%S", localtime_r(&t, &local));
    int format = m->writer.file_format >= 0 && m->writer.file_format <= 2 ? m->writer.file_format : 1;
    snprintf(m->path, sizeof m->path, "%.120s/%.20s%s.%s", m->writer.dir, m->writer.base_name, date, extensions[format]);
    FILE *f = fopen(m->path, "wb");
    if (!f)
        return 0;
    fclose(f);
    m->writing = 1;
    m->opened_at = now();
    return 1;
}

/* The event of a writer's file being closed; the caller holds the lock. */
static wr_file_event close_file(module *m)
{
    wr_file_event event;
    memset(&event, 0, sizeof event);
    event.module = m->handle;
    event.duration_usec = (uint64_t)((now() - m->opened_at) * 1e6);
    memcpy(event.path, m->path, sizeof event.path);
    m->writing = 0;
    return event;
}

/* Each file writer whose chain started or stopped running opens or closes its file and reports it, one at a time
 * so that no event is raised under the lock. */
static void update_writers(void)
{
    for (;;) {
        int kind = -1;
        wr_file_event event;
        pthread_mutex_lock(&lock);
        for (int i = 0; kind < 0 && i < MAX_MODULES; i++) {
            module *m = &modules[i];
            if (!m->handle || m->type != DST_WRITEFILE || (running_since(m->handle, 0) > 0) == m->writing)
                continue;
            if (m->writing) {
                event = close_file(m);
                kind = EVENT_WR_FILE_CLOSED;
            } else if (open_file(m)) {
                memset(&event, 0, sizeof event);
                event.module = m->handle;
                memcpy(event.path, m->path, sizeof event.path);
                kind = EVENT_WR_FILE_OPENED;
            }
        }
        pthread_mutex_unlock(&lock);
        if (kind < 0)
            return;
        raise_event(kind, &event);
    }
}

/* Hands each external module fed by a started source a buffer when its next frame is due (every fps divisor-th
 * frame at 60 frames a second), one callback at a time and outside the lock. */
static void *buffer_pump(void *arg)
{
    static uint64_t buffer;
    for (;;) {
        next_buffer_cb callback = NULL;
        void *user_data = NULL;
        pthread_mutex_lock(&lock);
        double t = now();
        for (int i = 0; !callback && i < MAX_MODULES; i++) {
            module *m = &modules[i];
            if (m->handle && m->callback && running_since(m->handle, 0) > 0
                && t - m->last_buffer >= (m->fps_divisor > 1 ? m->fps_divisor : 1) / 60.0) {
                m->last_buffer = t;
                calling_back = m->handle;
                callback = m->callback;
                user_data = m->user_data;
            }
        }
        pthread_mutex_unlock(&lock);
        if (!callback) {
            usleep(10000);
            continue;
        }
        uint64_t ts_usec = (uint64_t)(t * 1e6);
        buffer++;
        callback(user_data, &buffer, &ts_usec, 0);
        pthread_mutex_lock(&lock);
        calling_back = 0;
        pthread_mutex_unlock(&lock);
    }
    return NULL;
}

/* SRT carries the stream in packets of 7 transport stream packets (1316 bytes). */
static uint64_t srt_packets(uint64_t bytes) { return (bytes + 1315) / 1316; }

/* Statistics are counted from the time the module's chain started: 60 buffers of 8 KiB a second.
 * An SRT net server has its link open while its chain runs; it loses nothing on this machine. */
int Xmsl_GetModuleStats(uint64_t handle, module_stats *stats)
{
    if (!stats)
        return RET_BAD_PARAMETER;
    pthread_mutex_lock(&lock);
    module *m = find_module(handle);
    int ret = m ? RET_OK : RET_MODULE_INVALID;
    if (ret == RET_OK) {
        memset(stats, 0, sizeof *stats);
        double since = running_since(handle, 0);
        if (since > 0) {
            double elapsed = now() - since;
            stats->time_usec = (uint64_t)(elapsed * 1e6);
            stats->buffer_count = (uint64_t)(elapsed * 60);
            stats->byte_count = stats->buffer_count * 8192;
        }
        if (since > 0 && m->srt) {
            /* The interval is the last second. */
            uint64_t previous_bytes = stats->time_usec > 1000000 ? (uint64_t)((stats->time_usec / 1e6 - 1) * 60) * 8192 : 0;
            srt_stats *srt = &stats->srt;
            srt->handle = handle;
            srt->time_stamp_ms = stats->time_usec / 1000;
            srt->total_packets = srt_packets(stats->byte_count);
            srt->send_duration_ms = srt->time_stamp_ms;
            srt->interval_bytes = stats->byte_count - previous_bytes;
            srt->interval_packets = srt->total_packets - srt_packets(previous_bytes);
            srt->interval_mbps_rate = srt->interval_bytes * 8 / 1000000;
            srt->interval_send_duration_ms = srt->time_stamp_ms < 1000 ? srt->time_stamp_ms : 1000;
            srt->send_delay_ms = m->srt_latency_msec;
        }
    }
    pthread_mutex_unlock(&lock);
    return ret;
}

int Xmsl_GetVideoFrameInfo(uint64_t handle, xsize *size, xrate *rate, int32_t *pixel_format)
{
    if (!size || !rate || !pixel_format)
        return RET_BAD_PARAMETER;
    pthread_mutex_lock(&lock);
    module *m = find_module(handle);
    int ret = m ? RET_OK : RET_MODULE_INVALID;
    if (m) {
        size->width = m->frame_size.width ? m->frame_size.width : 1920;
        size->height = m->frame_size.height ? m->frame_size.height : 1080;
        rate->num = 60000;
        rate->den = 1000;
        *pixel_format = 0;
    }
    pthread_mutex_unlock(&lock);
    return ret;
}

int Xmsl_GetAudioParameters(uint64_t handle, audio_parameters *params)
{
    pthread_mutex_lock(&lock);
    module *m = find_module(handle);
    pthread_mutex_unlock(&lock);
    if (!m)
        return RET_MODULE_INVALID;
    return Xmsl_GetAudioInputParameters(&session, 0, params);
}

static uint32_t crc32(uint32_t crc, const unsigned char *p, size_t n)
{
    crc = ~crc;
    while (n--) {
        crc ^= *p++;
        for (int k = 0; k < 8; k++)
            crc = crc >> 1 ^ (0xEDB88320u & -(crc & 1));
    }
    return ~crc;
}

static void put32(unsigned char *p, uint32_t v) { p[0] = v >> 24; p[1] = v >> 16; p[2] = v >> 8; p[3] = v; }

static void png_chunk(FILE *f, const char *type, const unsigned char *data, uint32_t length)
{
    unsigned char head[8], tail[4];
    put32(head, length);
    memcpy(head + 4, type, 4);
    put32(tail, crc32(crc32(0, head + 4, 4), data, length));
    fwrite(head, 1, 8, f);
    fwrite(data, 1, length, f);
    fwrite(tail, 1, 4, f);
}

/* A PNG of one grey palette entry, 1 bit a pixel, its zlib stream in stored (uncompressed) blocks. */
static void write_png(FILE *f, uint32_t width, uint32_t height)
{
    size_t raw = (size_t)height * (1 + (width + 7) / 8), n = 2;
    unsigned char header[13] = { 0 }, grey[3] = { 128, 128, 128 }, *z = calloc(1, raw + 5 * (raw / 65535 + 1) + 6);
    if (!z)
        return;
    put32(header, width);
    put32(header + 4, height);
    header[8] = 1;    /* bit depth */
    header[9] = 3;    /* palette colour */
    z[0] = 0x78;
    z[1] = 0x01;
    for (size_t done = 0; done < raw;) {
        size_t length = raw - done < 65535 ? raw - done : 65535;
        z[n] = done + length == raw;    /* the last block */
        z[n + 1] = length;
        z[n + 2] = length >> 8;
        z[n + 3] = ~length;
        z[n + 4] = ~length >> 8;
        n += 5 + length;    /* the rows: filter 0 and palette index 0, all zero bytes */
        done += length;
    }
    put32(z + n, (uint32_t)(raw % 65521) << 16 | 1);    /* Adler-32 of raw zero bytes */
    fwrite("\x89PNG\r\n\x1a\n", 1, 8, f);
    png_chunk(f, "IHDR", header, sizeof header);
    png_chunk(f, "PLTE", grey, sizeof grey);
    png_chunk(f, "IDAT", z, (uint32_t)n + 4);
    png_chunk(f, "IEND", NULL, 0);
    free(z);
}

/* A baseline grey-scale JPEG of mid grey: each 8x8 block is a zero DC difference and an end of block,
 * one-bit codes of one-symbol Huffman tables. */
static void write_jpeg(FILE *f, uint32_t width, uint32_t height)
{
    static const unsigned char huffman_table[] = { 0xFF, 0xC4, 0, 20, 0x00, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0,
                                                   0xFF, 0xC4, 0, 20, 0x10, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
    static const unsigned char scan[] = { 0xFF, 0xDA, 0, 8, 1, 1, 0x00, 0, 63, 0 };
    unsigned char start[] = { 0xFF, 0xD8, 0xFF, 0xDB, 0, 67, 0 }, quantisation[64], frame[] = { 0xFF, 0xC0, 0, 11, 8,
        height >> 8, height, width >> 8, width, 1, 1, 0x11, 0 };
    memset(quantisation, 1, sizeof quantisation);
    fwrite(start, 1, sizeof start, f);
    fwrite(quantisation, 1, sizeof quantisation, f);
    fwrite(frame, 1, sizeof frame, f);
    fwrite(huffman_table, 1, sizeof huffman_table, f);
    fwrite(scan, 1, sizeof scan, f);
    uint64_t bits = 2ull * ((width + 7) / 8) * ((height + 7) / 8);
    for (uint64_t i = 0; i < bits / 8; i++)
        fputc(0, f);
    if (bits % 8)
        fputc(0xFF >> (bits % 8), f);    /* padded with one bits */
    fputs("\xFF\xD9", f);
}

/* The frame written is a plain grey picture of the module's frame size, PNG (format 0) or JPEG (1), written in
 * full before it replaces the file. */
int Xmsl_WriteNextFrameToImageFile(uint64_t handle, const char *path, int format, BOOL wait)
{
    if (!path || format < 0 || format > 1)
        return RET_BAD_PARAMETER;
    pthread_mutex_lock(&lock);
    module *m = find_module(handle);
    uint32_t width = m && m->frame_size.width ? m->frame_size.width : 1920, height = m && m->frame_size.height ? m->frame_size.height : 1080;
    pthread_mutex_unlock(&lock);
    if (!m)
        return RET_MODULE_INVALID;
    char tmp[4096];
    snprintf(tmp, sizeof tmp, "%s.tmp", path);
    FILE *f = fopen(tmp, "wb");
    if (!f)
        return 20; /* invalid file path */
    if (format == 0)
        write_png(f, width, height);
    else
        write_jpeg(f, width, height);
    fclose(f);
    rename(tmp, path);
    return RET_OK;
}

/* Frames are written at once, so no write is ever waiting. */
uint32_t Xmsl_GetWriteFrameWaitingCount(uint64_t handle) { return 0; }

int Xmsl_GetXWindowScreenSize(uint32_t display, uint32_t screen, xsize *size)
{
    if (!size || display != 0 || screen != 0)
        return RET_BAD_PARAMETER;
    size->width = 1920;
    size->height = 1080;
    return RET_OK;
}

/* ---- drawing ---- */

static int drawing(uint64_t handle, const char *text)
{
    pthread_mutex_lock(&lock);
    module *m = find_module(handle);
    int ret = !m ? RET_MODULE_INVALID : m->type != SRC_DRAWING ? RET_INVALID_OPERATION : RET_OK;
    if (ret == RET_OK) {
        m->draw_count++;
        if (text)
            snprintf(m->text, sizeof m->text, "%s", text);
        dump_state();
    }
    pthread_mutex_unlock(&lock);
    return ret;
}

int Xmsl_DrawSolidRectangle(uint64_t handle, const xrect *rect, const uint32_t *color)
{
    return rect && color ? drawing(handle, NULL) : RET_BAD_PARAMETER;
}

int Xmsl_DrawSolidRectangleEx(uint64_t handle, const xrect *rect, const uint32_t *color, const uint32_t *border)
{
    return rect && color && border ? drawing(handle, NULL) : RET_BAD_PARAMETER;
}

int Xmsl_DrawText(uint64_t handle, const char *text, uint32_t height, const xpos *pos, const uint32_t *color, const xrect *mask, BOOL antialias)
{
    return text && pos && color && mask && height ? drawing(handle, text) : RET_BAD_PARAMETER;
}

/* Glyphs are measured as half as wide as they are high. */
int Xmsl_GetTextSize(uint64_t handle, const char *text, uint32_t height, xsize *size, xpos *text_offset, xpos *string_offset)
{
    if (!text || !size || !text_offset || !string_offset || !height)
        return RET_BAD_PARAMETER;
    pthread_mutex_lock(&lock);
    module *m = find_module(handle);
    pthread_mutex_unlock(&lock);
    if (!m)
        return RET_MODULE_INVALID;
    size->width = (uint32_t)strlen(text) * height / 2;
    size->height = height;
    text_offset->x = 0;
    text_offset->y = 0;
    string_offset->x = 0;
    string_offset->y = (int32_t)(height * 4 / 5);
    return RET_OK;
}

static const struct { const char *family; int style; } fonts[] = { { "Sans", 1 }, { "Sans", 0 }, { "Mono", 0 } };

int Xmsl_EnumerateFontFaces(uint64_t handle, uint32_t index, font_face *face)
{
    if (!face)
        return RET_BAD_PARAMETER;
    if (index >= sizeof fonts / sizeof fonts[0])
        return RET_ENUMERATION_ENDED;
    face->index = index;
    snprintf(face->family, sizeof face->family, "%s", fonts[index].family);
    face->style = fonts[index].style;
    return RET_OK;
}

int Xmsl_SelectFontFace(uint64_t handle, const font_face *face)
{
    if (!face || face->index >= sizeof fonts / sizeof fonts[0])
        return RET_BAD_PARAMETER;
    pthread_mutex_lock(&lock);
    module *m = find_module(handle);
    if (m)
        m->font = (int)face->index;
    pthread_mutex_unlock(&lock);
    return m ? RET_OK : RET_MODULE_INVALID;
}

int Xmsl_FlushDrawing(uint64_t handle) { return drawing(handle, NULL); }

/* ---- audio ---- */

int Xmsl_GetAudioVolume(void *session_handle, BOOL input, uint32_t port, volume_info *info)
{
    if (session_handle != &session || port >= AUDIO_PORTS || !info)
        return RET_BAD_PARAMETER;
    pthread_mutex_lock(&lock);
    info->volume = input ? audio_in[port].volume : audio_out[port].volume;
    info->muted = input ? audio_in[port].muted : audio_out[port].muted;
    pthread_mutex_unlock(&lock);
    /* 0-100 maps linearly onto the range given by Xmsl_GetAudioVolumeRange. */
    info->gain_db = input ? -2400 + (int32_t)info->volume * 48 : -6000 + (int32_t)info->volume * 60;
    return RET_OK;
}

int Xmsl_SetAudioVolume(void *session_handle, BOOL input, uint32_t port, uint32_t volume)
{
    if (session_handle != &session || port >= AUDIO_PORTS || volume > 100)
        return RET_BAD_PARAMETER;
    pthread_mutex_lock(&lock);
    if (input)
        audio_in[port].volume = volume;
    else
        audio_out[port].volume = volume;
    dump_state();
    pthread_mutex_unlock(&lock);
    return RET_OK;
}

int Xmsl_MuteAudio(void *session_handle, BOOL input, uint32_t port, BOOL mute)
{
    if (session_handle != &session || port >= AUDIO_PORTS)
        return RET_BAD_PARAMETER;
    pthread_mutex_lock(&lock);
    if (input)
        audio_in[port].muted = mute != 0;
    else
        audio_out[port].muted = mute != 0;
    dump_state();
    pthread_mutex_unlock(&lock);
    return RET_OK;
}

/* ---- user IO: LEDs 1024-1030, buttons 2048-2053, LCD 3072 ---- */

int Xmsl_IsUserIoAvailable(void *session_handle, int id)
{
    if (session_handle != &session)
        return RET_BAD_PARAMETER;
    return (id >= 1024 && id <= 1030) || (id >= 2048 && id <= 2053) || id == 3072 ? RET_OK : RET_INVALID_USER_IO;
}

int Xmsl_EnableUserLcd(void *session_handle, int id, BOOL enable)
{
    if (session_handle != &session || id != 3072)
        return RET_INVALID_USER_IO;
    pthread_mutex_lock(&lock);
    lcd_enabled = enable != 0;
    dump_state();
    pthread_mutex_unlock(&lock);
    return RET_OK;
}

int Xmsl_SetUserLcdText(void *session_handle, int id, uint32_t line, const char *text, uint32_t length)
{
    if (session_handle != &session || id != 3072)
        return RET_INVALID_USER_IO;
    if (line > 1 || !text || length > 20)
        return RET_BAD_PARAMETER;
    pthread_mutex_lock(&lock);
    memset(lcd_text[line], 0, sizeof lcd_text[line]);
    memcpy(lcd_text[line], text, strnlen(text, length));
    dump_state();
    pthread_mutex_unlock(&lock);
    return RET_OK;
}

int Xmsl_SetUserLedState(void *session_handle, int id, uint32_t period, uint32_t on_time, BOOL repeat)
{
    if (session_handle != &session || id < 1024 || id > 1030)
        return RET_INVALID_USER_IO;
    if (on_time > period)
        return RET_BAD_PARAMETER;
    pthread_mutex_lock(&lock);
    int slot = id - 1024;
    leds[slot].id = id;
    leds[slot].period = period;
    leds[slot].on_time = on_time;
    leds[slot].repeat = repeat;
    dump_state();
    pthread_mutex_unlock(&lock);
    return RET_OK;
}

/* ---- front-panel buttons ---- */

static void press(int index)
{
    for (int pressed = 1; pressed >= 0; pressed--) {
        double t = now();
        button_event event = { 2048 + index, pressed, 0 };
        event.previous_duration_usec = button_changed_at[index] > 0 ? (uint64_t)((t - button_changed_at[index]) * 1e6) : 0;
        button_changed_at[index] = t;
        raise_event(EVENT_BUTTON_STATE_CHANGED, &event);
        usleep(50000);
    }
}

static void *button_reader(void *arg)
{
    const char *path = getenv("XMSL_BUTTONS");
    FILE *f = NULL;
    for (;;) {
        if (!f && !(f = fopen(path, "r"))) {   /* blocks on a FIFO until a writer opens it */
            sleep(1);
            continue;
        }
        char line[64];
        if (fgets(line, sizeof line, f)) {
            long value = strtol(line, NULL, 0);
            int index = value >= 2048 ? (int)(value - 2048) : (int)value;
            if (index >= 0 && index <= 5 && session_open)
                press(index);
            continue;
        }
        /* End of data: a FIFO is opened again for the next writer, a plain file is followed as it grows. */
        struct stat st;
        if (fstat(fileno(f), &st) == 0 && S_ISFIFO(st.st_mode)) {
            fclose(f);
            f = NULL;
        } else {
            clearerr(f);
            usleep(100000);
        }
    }
    return NULL;
}

/* ---- SRT statistics log ---- */

/* Every 10 seconds (6 lines a minute, as the web UI's charts count them) one line per started SRT net server is
 * appended to $QUALETRO_ROOT/tmp/logs/QUALETRO.SRTStats.csv: the time, the module type, then the counters that
 * Xmsl_GetModuleStats reports, in their order (the link handle first). A new file starts with a header line. */
static void *srt_stats_writer(void *arg)
{
    const char *root = getenv("QUALETRO_ROOT");
    char dir[4096], path[4200];
    snprintf(dir, sizeof dir, "%s/tmp/logs", root ? root : "");
    snprintf(path, sizeof path, "%s/QUALETRO.SRTStats.csv", dir);
    mkdir(dir, 0777);
    for (;;) {
        sleep(10);
        uint64_t handles[MAX_MODULES];
        int count = 0;
        pthread_mutex_lock(&lock);
        for (int i = 0; i < MAX_MODULES; i++)
            if (modules[i].handle && modules[i].srt)
                handles[count++] = modules[i].handle;
        pthread_mutex_unlock(&lock);
        FILE *f = NULL;
        for (int i = 0; i < count; i++) {
            module_stats stats;
            if (Xmsl_GetModuleStats(handles[i], &stats) != RET_OK || !stats.srt.handle)
                continue;
            if (!f && !(f = fopen(path, "a")))
                break;
            fseek(f, 0, SEEK_END);
            if (ftell(f) == 0)
                fputs("Time,Module,Handle,CurrentTimeStampMs,AccumulatedTotalPackets,AccumulatedLossPackets,AccumulatedRetransPackets,"
                      "AccumulatedAckPackets,AccumulatedNakPackets,AccumulatedDropPackets,AccumulatedSndDurationMs,AccumulatedRcvUndecryptPackets,"
                      "AccumulatedFilterExtraPackets,AccumulatedRcvFilterSupplyPackets,AccumulatedRcvFilterLossPackets,IntervalTotalPackets,"
                      "IntervalLossPackets,IntervalRetransPackets,IntervalAckPackets,IntervalNakPackets,IntervalDropPackets,IntervalMbpsRate,"
                      "IntervalSndDurationMs,IntervalRcvUndecryptPackets,IntervalFilterExtraPackets,IntervalRcvFilterSupplyPackets,"
                      "IntervalRcvFilterLossPackets,IntervalPktReorderDistance,IntervalRcvBelatedPackets,IntervalByteSndRcv,IntervalByteRcvLoss,"
                      "IntervalByteRetrans,InstantaneousPktSndPeriodMs,InstantaneousPktFlowWindow,InstantaneousPktCongestionWindow,"
                      "InstantaneousPktFlightSize,InstantaneousRttms,InstantaneousMbpsBandwidth,InstantaneousAvailBufInBytes,"
                      "InstantaneousMbpsMaxBandwidth,InstantaneousMaxSegmentSizeInBytes,InstantaneousPktBuffer,InstantaneousPktBufferMs,"
                      "InstantaneousSendTsbPdDelayMs,InstantaneousRcvTsbPdDelayMs,InstantaneousPktReorderTolerance,"
                      "InstantaneousPktRcvAvgBelatedTime\n", f);
            time_t t = time(NULL);
            struct tm utc;
            char when[32];
            strftime(when, sizeof when, "%Y-%m-%dT%H:%M:%SZ", gmtime_r(&t, &utc));
            fprintf(f, "%s,%s", when, module_type_names[DST_NETSERVER]);
            const uint64_t *value = &stats.srt.handle;
            for (size_t k = 0; k < sizeof stats.srt / sizeof *value; k++)
                fprintf(f, ",%llu", (unsigned long long)value[k]);
            fputc('\n', f);
        }
        if (f)
            fclose(f);
    }
    return NULL;
}

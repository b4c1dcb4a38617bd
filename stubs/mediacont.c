/*
 * Stand-in for mediacont.dll, the device and video-window control that DeviceManager drives.
 * It is not a media engine: there is no camera, microphone, speaker or renderer behind it. It
 * reports device lists, keeps the selected devices and the volumes, and answers the window calls.
 *
 * The device lists are read on every call from the file named by MEDIACONT_DEVICES (default
 * /tmp/mediacont-devices), one device a line: "camera <name>", "microphone <name>" or
 * "speaker <name>". Without the file there is one of each. Editing the file simulates plugging a
 * device in or out; the program polls the lists. A device's path is made from its name, so it stays
 * the same device (as a real device path does) when the lines around it change.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { int dev_index; char *dev_name; char *dev_path; } dev_info;
typedef void (*devctl_cb)(dev_info *, int);

static int mic_volume = 50, speaker_volume = 50, speaker_muted, ringing, testing;
static int video_selected = -1, mic_selected = -1, speaker_selected = -1;
static devctl_cb callback;

static int list(const char *kind, dev_info *out, int *cnt)
{
    const char *path = getenv("MEDIACONT_DEVICES");
    FILE *f = fopen(path ? path : "/tmp/mediacont-devices", "r");
    char line[512], word[32];
    int n = 0, cap = cnt ? *cnt : 0;
    if (!f) {
        if (cap > 0 && out) {
            char name[64];
            snprintf(name, sizeof name, "%c%s 1", kind[0] - 32, kind + 1);
            out[0].dev_index = 0;
            snprintf(out[0].dev_name, 512, "%s", name);
            snprintf(out[0].dev_path, 512, "stub:%s:%s", kind, name);
            n = 1;
        }
    } else {
        while (fgets(line, sizeof line, f) && n < cap) {
            int off = 0;
            line[strcspn(line, "\r\n")] = 0;
            if (sscanf(line, "%31s %n", word, &off) != 1 || strcmp(word, kind) || !line[off]) continue;
            out[n].dev_index = n;
            snprintf(out[n].dev_name, 512, "%s", line + off);
            snprintf(out[n].dev_path, 512, "stub:%s:%s", kind, line + off);
            n++;
        }
        fclose(f);
    }
    if (cnt) *cnt = n;
    return 0;
}

int MediaCont_getVideoCaptureDeviceList(dev_info *d, int *cnt) { return list("camera", d, cnt); }
int MediaCont_getAudioCaptureDeviceList(dev_info *d, int *cnt) { return list("microphone", d, cnt); }
int MediaCont_getAudioRenderDeviceList(dev_info *d, int *cnt) { return list("speaker", d, cnt); }

/* A NULL device means mute. */
int SetVideoDeviceSource(dev_info *d) { video_selected = d ? d->dev_index : -1; return 0; }
int SetVideoDeviceSourceWithHWND(void *hwnd, dev_info *d) { (void)hwnd; return SetVideoDeviceSource(d); }
int SetMicrophoneDeviceSource(dev_info *d) { mic_selected = d ? d->dev_index : -1; return 0; }
int SetSpeakersDeviceSource(dev_info *d) { speaker_selected = d ? d->dev_index : -1; return 0; }
void SelectNoneDevice(int cat, int sts) { (void)sts; if (cat == 0) video_selected = -1; else if (cat == 1) mic_selected = -1; else speaker_selected = -1; }

int GetMicrophoneVolume(int *v) { if (v) *v = mic_volume; return 0; }
int GetSpeakersVolume(int *v) { if (v) *v = speaker_volume; return 0; }
int SetMicrophoneVolume(int v) { mic_volume = v; return 0; }
int SetSpeakersVolume(int v) { speaker_volume = v; return 0; }
int MuteSpeaker(void) { speaker_muted = 1; return 0; }
int UnMuteSpeaker(void) { speaker_muted = 0; return 0; }

int StartAudioTest(int speaker, int sts) { (void)speaker; (void)sts; testing = 1; return 0; }
int StartAudioTestEx(dev_info *d, int sts) { (void)d; (void)sts; testing = 1; return 0; }
void StopAudioTest(void) { testing = 0; }
int StartRingSound(void) { ringing = 1; return 0; }
int StopRingSound(void) { ringing = 0; return 0; }
double GetSelfViewRatio(void) { return 16.0 / 9.0; }

void StartDevCtl(devctl_cb cb) { callback = cb; }
void StopDevCtl(void) { callback = NULL; }
int CheckDeviceChange(void) { return 0; }

/* The program allocates and frees these buffers itself; the declared helpers only mirror that. */
char *GetChar(const char *s, int len) { char *p = calloc(1, len + 1); if (p && s) strncpy(p, s, len); return p; }
void FreeCharBuf(char **p) { if (p) { free(*p); *p = NULL; } }
void FreeDeviceBuf(dev_info *d, int n) { (void)d; (void)n; }

/* Window, renderer and codec calls: there is no renderer to drive. */
void SetRenderWindowParent(void *w) { (void)w; }
void SetRenderWindowParentSub(void *w) { (void)w; }
int ResetRenderWindowHandle(void *w) { (void)w; return 0; }
int ResetRenderWindowHandleSub(void *w) { (void)w; return 0; }
int RepaintRenderWindow(void *hdc) { (void)hdc; return 0; }
int RepaintRenderWindowSub(void *hdc) { (void)hdc; return 0; }
int HideSelfView(void) { return 0; }
int ShowSelfView(void) { return 0; }
int StopSelfView(void) { return 0; }
int ResizeRenderWindow(void) { return 0; }
int ResizeRenderWindowSub(void) { return 0; }
int ResizeSelfViewWindow(void) { return 0; }
int HideRenderWindow(void) { return 0; }
int HideRenderWindowSub(void) { return 0; }
int ShowRenderWindow(void) { return 0; }
int ShowRenderWindowSub(void) { return 0; }
int VideoRenderDisplayModeChanged(void) { return 0; }
int VideoRenderDisplayModeChangedSub(void) { return 0; }
int StartVideoDecoder(void) { return 0; }
void StopVideoDecoder(void) { }
int ResetVideoDecoder(void) { return 0; }
int StartVideoEncoder(void) { return 0; }
void StopVideoEncoder(void) { }
int StartAudioEncoder(void) { return 0; }
void StopAudioEncoder(void) { }
int StartAudioDecoder(void) { return 0; }
void StopAudioDecoder(void) { }
void FreeThreadResource(void) { }
void ChangeVideoSource(void) { }

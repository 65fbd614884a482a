/*
 * Stand-in of the touch frame's driver library (libSWTouch.so, the DllImport name "SWTouch" of
 * src/SWInterop/SWTouchInterop.cs). A touch frame is a device that can't be had here: the frame is
 * the file named by the environment variable SWTOUCH_FRAME. No variable or no file: no frame is
 * attached. The file's content is the register code that the frame's MCU holds: non-empty, the
 * MCU verifies. After SetTouchCallback each change of the file counts as a touch, until
 * ReleaseTouch. Each touch calls the callback on a thread of its own that ends when the callback
 * returns: Mono waits at exit for a native thread that has run managed code, so the watcher runs none.
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

typedef void (*touch_callback)(void);

static touch_callback callback;
static pthread_t watcher;
static volatile int watching;
static struct stat last_state;

/* Reads the frame's register code; returns 0 where no frame is attached. */
static int read_frame(char *code, size_t size)
{
    const char *path = getenv("SWTOUCH_FRAME");
    FILE *frame = path ? fopen(path, "r") : NULL;
    if (!frame)
        return 0;
    size_t length = fread(code, 1, size - 1, frame);
    fclose(frame);
    code[length] = '\0';
    code[strcspn(code, "\r\n")] = '\0';
    return 1;
}

/* What tells one state of the frame's file from the next: inode, size and modification time. */
static void frame_state(struct stat *state)
{
    const char *path = getenv("SWTOUCH_FRAME");
    memset(state, 0, sizeof *state);
    if (path)
        stat(path, state);
}

static void *touch(void *touched)
{
    ((touch_callback)touched)();
    return NULL;
}

static void *watch_frame(void *unused)
{
    struct stat now;
    pthread_t toucher;
    (void)unused;
    while (watching) {
        usleep(100 * 1000);
        frame_state(&now);
        if (now.st_size != last_state.st_size || now.st_ino != last_state.st_ino
            || now.st_mtim.tv_sec != last_state.st_mtim.tv_sec || now.st_mtim.tv_nsec != last_state.st_mtim.tv_nsec) {
            last_state = now;
            touch_callback touched = callback;
            if (watching && touched && pthread_create(&toucher, NULL, touch, (void *)touched) == 0)
                pthread_detach(toucher);
        }
    }
    return NULL;
}

int VerifyTouch(void)
{
    char code[256];
    return read_frame(code, sizeof code);
}

int VerifyMCU(void)
{
    char code[256];
    return read_frame(code, sizeof code) && code[0] != '\0';
}

int VerifyMCUByTouch(void)
{
    return VerifyMCU();
}

int VerifyMCURegister(const char *registerCode)
{
    char code[256];
    return read_frame(code, sizeof code) && code[0] != '\0' && strcmp(code, registerCode) == 0;
}

int VerifyMCURegisterByTouch(const char *registerCode)
{
    return VerifyMCURegister(registerCode);
}

void SetTouchCallback(touch_callback touched)
{
    callback = touched;
    if (!watching) {
        frame_state(&last_state); /* before this call returns: a change right after it is a touch */
        watching = 1;
        pthread_create(&watcher, NULL, watch_frame, NULL);
    }
}

void ReleaseTouch(void)
{
    if (!watching)
        return;
    watching = 0;
    pthread_join(watcher, NULL);
    callback = NULL;
}

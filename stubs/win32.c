/*
 * Stand-in for the Windows API under Mono (Linux has no kernel32 or user32).
 * The file mapping calls keep a named POSIX shared-memory object, so processes really share it.
 */
#include <fcntl.h>
#include <stdint.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <unistd.h>

/*--------------------------------------------------------------
 * kernel32: file mapping
 *--------------------------------------------------------------*/
#define MAX_VIEWS 64
static struct { void *addr; size_t length; } views[MAX_VIEWS];

/* Opens or creates the shared-memory object of that name (UTF-16) and grows it to the size. */
void *CreateFileMappingW(void *file, void *attributes, uint32_t protect,
                         uint32_t size_high, uint32_t size_low, const uint16_t *name)
{
    char path[512] = "/";
    size_t n = 1;
    for (; name != NULL && *name != 0 && n + 4 < sizeof(path); name++)
    {
        uint16_t c = *name;
        if (c == '/')
            path[n++] = '_';
        else if (c < 0x80)
            path[n++] = (char)c;
        else if (c < 0x800)
        {
            path[n++] = (char)(0xC0 | (c >> 6));
            path[n++] = (char)(0x80 | (c & 0x3F));
        }
        else
        {
            path[n++] = (char)(0xE0 | (c >> 12));
            path[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
            path[n++] = (char)(0x80 | (c & 0x3F));
        }
    }
    path[n] = '\0';
    if (n == 1)
        return NULL;

    int fd = shm_open(path, O_RDWR | O_CREAT, 0666);
    if (fd < 0)
        return NULL;

    off_t size = ((off_t)size_high << 32) | size_low;
    struct stat st;
    if (fstat(fd, &st) != 0 || (st.st_size < size && ftruncate(fd, size) != 0))
    {
        close(fd);
        return NULL;
    }
    /* The handle is the object's descriptor plus one, so it is never NULL. */
    return (void *)(intptr_t)(fd + 1);
}

/* Maps the whole object, shared. */
void *MapViewOfFile(void *handle, uint32_t access, uint32_t offset_high, uint32_t offset_low,
                    size_t bytes)
{
    int fd = (int)(intptr_t)handle - 1;
    struct stat st;
    if (fstat(fd, &st) != 0)
        return NULL;

    for (int i = 0; i < MAX_VIEWS; i++)
    {
        if (views[i].addr != NULL)
            continue;
        void *addr = mmap(NULL, st.st_size, PROT_READ | PROT_WRITE, MAP_SHARED, fd, 0);
        if (addr == MAP_FAILED)
            return NULL;
        views[i].addr = addr;
        views[i].length = st.st_size;
        return addr;
    }
    return NULL;
}

int UnmapViewOfFile(void *addr)
{
    for (int i = 0; i < MAX_VIEWS; i++)
    {
        if (addr != NULL && views[i].addr == addr)
        {
            views[i].addr = NULL;
            return munmap(addr, views[i].length) == 0;
        }
    }
    return 0;
}

int CloseHandle(void *handle)
{
    return close((int)(intptr_t)handle - 1) == 0;
}

/*--------------------------------------------------------------
 * user32: a plain table of minimized windows, no real windows
 *--------------------------------------------------------------*/
#define MAX_WINDOWS 64
static void *minimized[MAX_WINDOWS];
static int minimized_count;
static void *foreground;

static int find_minimized(void *window)
{
    for (int i = 0; i < minimized_count; i++)
        if (minimized[i] == window)
            return i;
    return -1;
}

int IsIconic(void *window)
{
    return find_minimized(window) >= 0;
}

/* Commands 2, 6 and 7 minimize the window, the others restore it. */
int ShowWindow(void *window, int command)
{
    if (window == NULL)
        return 0;

    int i = find_minimized(window);
    if (command == 2 || command == 6 || command == 7)
    {
        if (i < 0 && minimized_count < MAX_WINDOWS)
            minimized[minimized_count++] = window;
    }
    else if (i >= 0)
        minimized[i] = minimized[--minimized_count];
    return 1;
}

int SetForegroundWindow(void *window)
{
    if (window == NULL)
        return 0;

    foreground = window;
    return 1;
}

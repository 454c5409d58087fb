/*
 * Stand-in for the gdi32.dll functions that src/Control/JaldarelWindowControler.cs calls
 * (CreateCompatibleDC, SelectObject, DeleteDC, DeleteObject, BitBlt) for running under Mono,
 * whose gdi32 mapping (libgdiplus) exports BitBlt only. Mapped by the dllmap in src/App.config.
 *
 * Under Mono an HDC from Graphics.GetHdc is libgdiplus' GpGraphics pointer and Bitmap.GetHbitmap
 * returns a GpBitmap pointer, so the work is done through libgdiplus' flat API: a memory DC holds
 * the bitmap selected into it, and BitBlt from a memory DC draws that bitmap into the target
 * graphics. BitBlt between two GetHdc handles is handed on to libgdiplus' own BitBlt.
 */
#include <dlfcn.h>
#include <stdlib.h>

typedef int GpStatus;

static GpStatus (*pDrawImageRectRectI)(void *graphics, void *image, int dx, int dy, int dw, int dh,
                                       int sx, int sy, int sw, int sh, int unit, void *attributes,
                                       void *callback, void *data);
static GpStatus (*pDisposeImage)(void *image);
static GpStatus (*pGetDC)(void *graphics, void **hdc);
static GpStatus (*pReleaseDC)(void *graphics, void *hdc);
static int (*pBitBlt)(void *hdc, int x, int y, int w, int h, void *src, int sx, int sy, unsigned rop);

#define UNIT_PIXEL 2

/* A memory device context: the bitmap selected into it. */
struct memdc {
    void *selected;
    struct memdc *next;
};

static struct memdc *memdcs;

static int load(void)
{
    static void *gdiplus;
    if (!gdiplus) {
        gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW | RTLD_GLOBAL);
        if (!gdiplus) {
            return 0;
        }
        pDrawImageRectRectI = dlsym(gdiplus, "GdipDrawImageRectRectI");
        pDisposeImage = dlsym(gdiplus, "GdipDisposeImage");
        pGetDC = dlsym(gdiplus, "GdipGetDC");
        pReleaseDC = dlsym(gdiplus, "GdipReleaseDC");
        pBitBlt = dlsym(gdiplus, "BitBlt");
    }
    return pDrawImageRectRectI && pDisposeImage && pGetDC && pReleaseDC && pBitBlt;
}

static struct memdc *find(void *hdc)
{
    struct memdc *dc;
    for (dc = memdcs; dc; dc = dc->next) {
        if (dc == hdc) {
            return dc;
        }
    }
    return NULL;
}

void *CreateCompatibleDC(void *hdc)
{
    struct memdc *dc = calloc(1, sizeof(struct memdc));
    (void)hdc;
    dc->next = memdcs;
    memdcs = dc;
    return dc;
}

void *SelectObject(void *hdc, void *obj)
{
    struct memdc *dc = find(hdc);
    void *old;
    if (!dc) {
        return NULL;
    }
    old = dc->selected;
    dc->selected = obj;
    return old;
}

void *DeleteDC(void *hdc)
{
    struct memdc **p;
    for (p = &memdcs; *p; p = &(*p)->next) {
        if (*p == hdc) {
            struct memdc *dc = *p;
            *p = dc->next;
            free(dc);
            return (void *)1;
        }
    }
    return NULL;
}

/* Only bitmaps from Bitmap.GetHbitmap reach here. */
void *DeleteObject(void *obj)
{
    if (!obj || !load()) {
        return NULL;
    }
    return pDisposeImage(obj) == 0 ? (void *)1 : NULL;
}

int BitBlt(void *hdc, int x, int y, int w, int h, void *src, int sx, int sy, unsigned rop)
{
    struct memdc *dc = find(src);
    void *busy;
    GpStatus status;
    if (!load()) {
        return 0;
    }
    if (!dc) {
        return pBitBlt(hdc, x, y, w, h, src, sx, sy, rop);
    }
    if (!dc->selected) {
        return 0;
    }
    /* The target graphics is locked while its HDC is out; unlock it for the draw, then lock
       it again for the caller's ReleaseHdc. Only SRCCOPY is used by the callers. */
    pReleaseDC(hdc, hdc);
    status = pDrawImageRectRectI(hdc, dc->selected, x, y, w, h, sx, sy, w, h, UNIT_PIXEL, NULL, NULL, NULL);
    pGetDC(hdc, &busy);
    return status == 0;
}

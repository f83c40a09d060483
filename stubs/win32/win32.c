/* Stand-in for Windows' user32.dll and gdi32.dll under Mono, loaded through the dllmap that stubs/run writes
 * into $HOME/.mono/config. Each function the project imports is handed to Win32Stub.Calls (Win32Stub.dll,
 * beside this library) through Mono's embedding API, which /usr/bin/mono exports; that class does the work on
 * Mono's own windows. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libgen.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>

typedef struct _MonoObject MonoObject;
extern void *mono_get_root_domain(void);
extern void *mono_domain_assembly_open(void *domain, const char *name);
extern void *mono_assembly_get_image(void *assembly);
extern void *mono_class_from_name(void *image, const char *name_space, const char *name);
extern void *mono_class_get_method_from_name(void *klass, const char *name, int param_count);
extern MonoObject *mono_runtime_invoke(void *method, void *obj, void **params, MonoObject **exc);
extern void *mono_object_unbox(MonoObject *obj);

static void *calls;

/* Calls the static method Win32Stub.Calls.<name>; its boxed result, or NULL when it threw. */
static void *call(const char *name, int count, void **args)
{
    MonoObject *exc = NULL, *result;
    if (!calls) {
        Dl_info info;
        char self[4096], path[4200];
        dladdr((void *)call, &info);
        snprintf(self, sizeof self, "%s", info.dli_fname);
        snprintf(path, sizeof path, "%s/Win32Stub.dll", dirname(self));
        calls = mono_class_from_name(mono_assembly_get_image(mono_domain_assembly_open(mono_get_root_domain(), path)),
                                     "Win32Stub", "Calls");
    }
    result = mono_runtime_invoke(mono_class_get_method_from_name(calls, name, count), NULL, args, &exc);
    return exc || !result ? NULL : mono_object_unbox(result);
}

static int32_t int_result(void *result)
{
    return result ? *(int32_t *)result : 0;
}

int32_t SendMessage(intptr_t hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam)
{
    void *args[] = { &hwnd, &msg, &wparam, &lparam };
    return int_result(call("SendMessage", 4, args));
}

int32_t ReleaseCapture(void)
{
    return 1;
}

intptr_t GetWindowDC(intptr_t hwnd)
{
    void *args[] = { &hwnd };
    void *result = call("GetWindowDC", 1, args);
    return result ? *(intptr_t *)result : 0;
}

int32_t ReleaseDC(intptr_t hwnd, intptr_t hdc)
{
    void *args[] = { &hwnd, &hdc };
    return int_result(call("ReleaseDC", 2, args));
}

int32_t GetWindowRect(intptr_t hwnd, void *rect)
{
    void *args[] = { &hwnd, &rect };
    return int_result(call("GetWindowRect", 2, args));
}

int32_t ScreenToClient(intptr_t hwnd, void *point)
{
    void *args[] = { &hwnd, &point };
    return int_result(call("ScreenToClient", 2, args));
}

int32_t GetScrollBarInfo(intptr_t hwnd, uint32_t object, void *info)
{
    void *args[] = { &hwnd, &object, &info };
    return int_result(call("GetScrollBarInfo", 3, args));
}

intptr_t CreateRoundRectRgn(int32_t left, int32_t top, int32_t right, int32_t bottom, int32_t width, int32_t height)
{
    void *args[] = { &left, &top, &right, &bottom, &width, &height };
    void *result = call("CreateRoundRectRgn", 6, args);
    return result ? *(intptr_t *)result : 0;
}

int32_t SetWindowRgn(intptr_t hwnd, intptr_t region, int32_t redraw)
{
    void *args[] = { &hwnd, &region, &redraw };
    return int_result(call("SetWindowRgn", 3, args));
}

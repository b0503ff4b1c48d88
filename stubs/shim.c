/*
 * Stand-in for the Windows DLLs zbff.dll (the folder tree control) and user32.dll, for Linux under
 * Mono. Built once and found under both names (stubs/bin), it exports the entry points that
 * src/Bff/BF.cs and src/Win32/Api.cs import. On its first call it loads the managed stand-in
 * ZbffStub.dll from its own folder through Mono's embedding functions; ZbffStub.Init hands back a
 * delegate for each entry point, which each export then calls.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_ENTRIES 32

static struct
{
	char name[32];
	void *fn;
} entries[MAX_ENTRIES];
static int count;

/* Called back by ZbffStub.Init, once for each entry point. */
static void Register(const char *name, void *fn)
{
	if (count < MAX_ENTRIES)
	{
		snprintf(entries[count].name, sizeof entries[count].name, "%s", name);
		entries[count++].fn = fn;
	}
}

static void Load(void)
{
	void *(*domain_get)(void) = dlsym(RTLD_DEFAULT, "mono_domain_get");
	void *(*assembly_open)(void *, const char *) = dlsym(RTLD_DEFAULT, "mono_domain_assembly_open");
	void *(*get_image)(void *) = dlsym(RTLD_DEFAULT, "mono_assembly_get_image");
	void *(*class_from_name)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
	void *(*get_method)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
	void *(*invoke)(void *, void *, void **, void **) = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
	Dl_info info;
	char path[4096], *slash;
	void *assembly, *register_fn = (void *)Register, *args[] = { &register_fn };

	if (!domain_get || !invoke || !dladdr((void *)Load, &info))
	{
		fprintf(stderr, "stubs: not running under Mono\n");
		abort();
	}
	snprintf(path, sizeof path - sizeof "ZbffStub.dll", "%s", info.dli_fname);
	slash = strrchr(path, '/');
	strcpy(slash ? slash + 1 : path, "ZbffStub.dll");
	assembly = assembly_open(domain_get(), path);
	if (!assembly)
	{
		fprintf(stderr, "stubs: cannot open %s\n", path);
		abort();
	}
	invoke(get_method(class_from_name(get_image(assembly), "Stubs", "ZbffStub"), "Init", 1), NULL, args, NULL);
}

static void *Find(const char *name)
{
	int i;
	if (!count)
	{
		Load();
	}
	for (i = 0; i < count; i++)
	{
		if (!strcmp(entries[i].name, name))
		{
			return entries[i].fn;
		}
	}
	fprintf(stderr, "stubs: %s is not registered\n", name);
	abort();
}

#define CALL(ret, name, params, args) \
	ret name params { return ((ret (*) params) Find(#name)) args; }
#define VCALL(name, params, args) \
	void name params { ((void (*) params) Find(#name)) args; }

/* zbff.dll */
CALL(int, RegisterBFFClass, (void), ())
VCALL(Bff_SetProperty, (void *hWnd, int item, int value), (hWnd, item, value))
CALL(char *, Bff_GetPath, (void *hWnd), (hWnd))
CALL(int, Bff_ClickPath, (void *hWnd), (hWnd))
VCALL(Bff_RenameFolder, (void *hWnd, int item, const char *folder), (hWnd, item, folder))
CALL(int, Bff_Path, (void *hWnd, const char *text, int pidl, int expand), (hWnd, text, pidl, expand))
CALL(int, Bff_JumpToPath, (void *hWnd, const char *folder), (hWnd, folder))
CALL(char *, Bff_ClickFolder, (void *hWnd, int item), (hWnd, item))
CALL(int, Bff_MoveToTray, (const char *file), (file))
CALL(int, Bff_FolderMove, (const char *folder, const char *target), (folder, target))
CALL(void *, zBrowser, (unsigned exStyle, const char *folder, unsigned style, int x, int y, int w, int h,
	void *parent, int id), (exStyle, folder, style, x, y, w, h, parent, id))

/* user32.dll */
CALL(void *, GetDlgItem, (void *hWnd, int id), (hWnd, id))
CALL(int, GetWindowLong, (void *hWnd, int index), (hWnd, index))
CALL(int, SetWindowLong, (void *hWnd, int index, int value), (hWnd, index, value))
CALL(int, SendMessage, (void *hWnd, int msg, int wParam, int lParam), (hWnd, msg, wParam, lParam))
CALL(int, GetWindowTextLength, (void *hWnd), (hWnd))
CALL(int, GetWindowText, (void *hWnd, char *text, int max), (hWnd, text, max))
CALL(int, MoveWindow, (void *hWnd, int x, int y, int w, int h, int repaint), (hWnd, x, y, w, h, repaint))
CALL(int, UpdateWindow, (void *hWnd), (hWnd))
CALL(int, GetCursorPos, (void *point), (point))

/* Stand-in for the Windows user32 hot-key calls (RegisterHotKey, UnregisterHotKey), built as
 * libuser32.so next to the program. It records the registrations; this X server never sends
 * WM_HOTKEY, so a registered key never fires. */
#define MAX_KEYS 64

static struct { void *hwnd; int id; int used; } keys[MAX_KEYS];

int RegisterHotKey(void *hwnd, int id, int modifiers, int vk)
{
	int i;
	for (i = 0; i < MAX_KEYS; i++)
		if (keys[i].used && keys[i].hwnd == hwnd && keys[i].id == id)
			return 0;
	for (i = 0; i < MAX_KEYS; i++)
		if (!keys[i].used) {
			keys[i].hwnd = hwnd;
			keys[i].id = id;
			keys[i].used = 1;
			return 1;
		}
	return 0;
}

int UnregisterHotKey(void *hwnd, int id)
{
	int i;
	for (i = 0; i < MAX_KEYS; i++)
		if (keys[i].used && keys[i].hwnd == hwnd && keys[i].id == id) {
			keys[i].used = 0;
			return 1;
		}
	return 0;
}

/* Stand-in for the Windows API calls the program declares (user32 and kernel32), built into
 * libkpwin.so beside KP.exe and reached through the dllmap in App.config (KP.exe.config).
 * user32: the Windows desktop has no window list here, so GetWindow answers no next window and
 * the walks over the z-order end at once.
 * kernel32 GlobalMemoryStatus: this machine's physical memory and swap from /proc/meminfo, with
 * the 32-bit fields capped at 0xFFFFFFFF as Windows does. */
#include <stdio.h>
#include <stdint.h>
#include <string.h>

void *GetWindow(void *hWnd, unsigned int uCmd) { return NULL; }
int GetWindowText(void *hWnd, char *lpString, int nMaxCount) { return 0; }
int IsWindowVisible(void *hWnd) { return 0; }
int SetForegroundWindow(void *hWnd) { return 0; }

typedef struct {
	int32_t dwLength;
	int32_t dwMemoryLoad;
	uint32_t dwTotalPhys;
	uint32_t dwAvailPhys;
	uint32_t dwTotalPageFile;
	uint32_t dwAvailPageFile;
	uint32_t dwTotalVirtual;
	uint32_t dwAvailVirtual;
} MEMORYSTATUS;

static uint32_t cap(unsigned long long bytes) { return bytes > 0xFFFFFFFFULL ? 0xFFFFFFFFU : (uint32_t)bytes; }

void GlobalMemoryStatus(MEMORYSTATUS *ms)
{
	unsigned long long total = 0, avail = 0, swap_total = 0, swap_free = 0, kb;
	char key[64];
	FILE *f = fopen("/proc/meminfo", "r");
	if (f) {
		while (fscanf(f, "%63s %llu kB\n", key, &kb) == 2) {
			if (!strcmp(key, "MemTotal:")) total = kb * 1024;
			else if (!strcmp(key, "MemAvailable:")) avail = kb * 1024;
			else if (!strcmp(key, "SwapTotal:")) swap_total = kb * 1024;
			else if (!strcmp(key, "SwapFree:")) swap_free = kb * 1024;
		}
		fclose(f);
	}
	ms->dwMemoryLoad = total ? (int32_t)((total - avail) * 100 / total) : 0;
	ms->dwTotalPhys = cap(total);
	ms->dwAvailPhys = cap(avail);
	ms->dwTotalPageFile = cap(total + swap_total);
	ms->dwAvailPageFile = cap(avail + swap_free);
	ms->dwTotalVirtual = 0xFFFFFFFFU;
	ms->dwAvailVirtual = 0xFFFFFFFFU;
}

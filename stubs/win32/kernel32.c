/* Stand-in for the Windows kernel32 global atom table (GlobalAddAtomA, GlobalFindAtomA,
 * GlobalDeleteAtom), built as libkernel32.so next to the program. As on Windows the table is
 * shared by all processes of the user (a POSIX shared memory object, locked with flock), so
 * instances running side by side see each other's atoms; an atom stays until it has been
 * deleted as often as it was added. Atoms are numbered from 0xC000, names compare without case. */
#include <fcntl.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <sys/file.h>
#include <sys/mman.h>
#include <unistd.h>

#define ATOM_BASE 0xC000
#define ATOM_MAX 0x3FFF
#define NAME_LEN 256

struct table {
	int counts[ATOM_MAX];
	char names[ATOM_MAX][NAME_LEN];
};

static struct table *table;
static int fd = -1;

/* Maps the shared table on first use and locks it; 0 when there is no table. */
static int lock(void)
{
	char name[64];

	if (table == NULL) {
		snprintf(name, sizeof name, "/kernel32-global-atoms-%u", (unsigned)getuid());
		fd = shm_open(name, O_RDWR | O_CREAT, 0600);
		if (fd < 0)
			return 0;
		if (ftruncate(fd, sizeof(struct table)) == 0)
			table = mmap(NULL, sizeof(struct table), PROT_READ | PROT_WRITE, MAP_SHARED, fd, 0);
		if (table == NULL || table == MAP_FAILED) {
			table = NULL;
			close(fd);
			return 0;
		}
	}
	flock(fd, LOCK_EX);
	return 1;
}

static void unlock(void)
{
	flock(fd, LOCK_UN);
}

static int find(const char *name)
{
	int i;
	for (i = 0; i < ATOM_MAX; i++)
		if (table->counts[i] > 0 && strcasecmp(table->names[i], name) == 0)
			return i;
	return -1;
}

unsigned short GlobalFindAtomA(const char *name)
{
	int i;
	if (name == NULL || !lock())
		return 0;
	i = find(name);
	unlock();
	return i < 0 ? 0 : (unsigned short)(ATOM_BASE + i);
}

unsigned short GlobalAddAtomA(const char *name)
{
	int i;
	unsigned short atom = 0;
	if (name == NULL || strlen(name) >= NAME_LEN || !lock())
		return 0;
	i = find(name);
	if (i < 0)
		for (i = 0; i < ATOM_MAX && table->counts[i] > 0; i++)
			;
	if (i < ATOM_MAX) {
		if (table->counts[i]++ == 0)
			strcpy(table->names[i], name);
		atom = (unsigned short)(ATOM_BASE + i);
	}
	unlock();
	return atom;
}

/* Returns 0 on success, the atom when it was not deleted. */
unsigned short GlobalDeleteAtom(unsigned short atom)
{
	int i = atom - ATOM_BASE;
	if (i < 0 || i >= ATOM_MAX || !lock())
		return atom;
	if (table->counts[i] > 0) {
		table->counts[i]--;
		atom = 0;
	}
	unlock();
	return atom;
}

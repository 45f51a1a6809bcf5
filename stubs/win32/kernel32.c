/* Stand-in for the Windows kernel32 global atom table (GlobalAddAtomA, GlobalFindAtomA,
 * GlobalDeleteAtom), built as libkernel32.so next to the program. The table lives in this
 * process; atoms are numbered from 0xC000 as on Windows, names compare without case. */
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define ATOM_BASE 0xC000
#define ATOM_MAX 0x3FFF

static char *names[ATOM_MAX];
static int counts[ATOM_MAX];

unsigned short GlobalFindAtomA(const char *name)
{
	int i;
	if (name == NULL)
		return 0;
	for (i = 0; i < ATOM_MAX; i++)
		if (names[i] != NULL && strcasecmp(names[i], name) == 0)
			return (unsigned short)(ATOM_BASE + i);
	return 0;
}

unsigned short GlobalAddAtomA(const char *name)
{
	int i;
	unsigned short atom = GlobalFindAtomA(name);
	if (atom != 0) {
		counts[atom - ATOM_BASE]++;
		return atom;
	}
	if (name == NULL)
		return 0;
	for (i = 0; i < ATOM_MAX; i++)
		if (names[i] == NULL) {
			names[i] = strdup(name);
			counts[i] = 1;
			return (unsigned short)(ATOM_BASE + i);
		}
	return 0;
}

/* Returns 0 on success, the atom when it was not deleted. */
unsigned short GlobalDeleteAtom(unsigned short atom)
{
	int i = atom - ATOM_BASE;
	if (i < 0 || i >= ATOM_MAX || names[i] == NULL)
		return atom;
	if (--counts[i] == 0) {
		free(names[i]);
		names[i] = NULL;
	}
	return 0;
}

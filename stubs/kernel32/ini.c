/*
 * Stand-in for the two Windows kernel32 INI functions that src/Commons/Settings.cs calls by DllImport:
 * GetPrivateProfileString and WritePrivateProfileString (the ANSI forms). App.config maps "KERNEL32.DLL" and
 * "kernel32.dll" to this library (libkernel32ini.so) under Mono.
 *
 * Mono passes the strings as UTF-8 and the StringBuilder as a buffer of nSize bytes, so sizes and the returned
 * count are bytes (the same as characters for ASCII), and a cut never splits a UTF-8 character. The path keeps
 * the caller's '\' separators; they are read as '/'. As on Windows, sections and keys match without regard to
 * case, blanks around names and values are dropped, the file is created on the first write, but its folder is
 * not: the write fails (returns 0) when the folder is missing. New lines end with '\n'; a '\r' before it is read as
 * a blank, so files with Windows line ends read the same.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Where the key line and the section were found in the file text. */
struct ini_pos {
	long sect_end;  /* just after the last non-blank line of the section, -1 when there is no such section */
	long key_start; /* start of the key line, -1 when the key is not there */
	long key_next;  /* start of the line after the key line */
	const char *val;
	size_t val_len;
};

static char *unix_path(const char *path)
{
	char *p = strdup(path), *c;
	for (c = p; *c; c++)
		if (*c == '\\')
			*c = '/';
	return p;
}

/* Whole file text with a closing NUL; NULL when it cannot be read. */
static char *read_text(const char *path, long *len)
{
	char *p = unix_path(path), *text = NULL;
	FILE *f = fopen(p, "rb");
	free(p);
	*len = 0;
	if (!f)
		return NULL;
	if (fseek(f, 0, SEEK_END) == 0 && (*len = ftell(f)) >= 0 && fseek(f, 0, SEEK_SET) == 0) {
		text = malloc(*len + 1);
		*len = (long)fread(text, 1, *len, f);
		text[*len] = '\0';
	}
	fclose(f);
	return text;
}

static int is_blank(char c)
{
	return c == ' ' || c == '\t' || c == '\r';
}

/* Trims [*s, *e) of blanks and says whether it equals name, ignoring case. */
static int same_name(const char **s, const char **e, const char *name)
{
	while (*s < *e && is_blank(**s))
		(*s)++;
	while (*e > *s && is_blank((*e)[-1]))
		(*e)--;
	return name && (size_t)(*e - *s) == strlen(name) && strncasecmp(*s, name, *e - *s) == 0;
}

static void find_key(const char *text, long len, const char *app, const char *key, struct ini_pos *pos)
{
	const char *line = text, *end = text + len;
	int in_sect = 0;

	pos->sect_end = pos->key_start = -1;
	while (line < end) {
		const char *nl = memchr(line, '\n', end - line);
		const char *le = nl ? nl : end, *next = nl ? nl + 1 : end;
		const char *s = line, *e = le, *eq;

		while (s < e && is_blank(*s))
			s++;
		if (s < e && *s == '[') {
			const char *close = memchr(s, ']', e - s);
			s++;
			e = close ? close : e;
			in_sect = same_name(&s, &e, app);
			if (in_sect)
				pos->sect_end = next - text;
		} else if (in_sect && s < le) {
			pos->sect_end = next - text;
			eq = memchr(s, '=', e - s);
			if (*s != ';' && eq && pos->key_start < 0) {
				const char *ks = s, *ke = eq, *vs = eq + 1, *ve = le;
				if (same_name(&ks, &ke, key)) {
					same_name(&vs, &ve, NULL);
					pos->key_start = line - text;
					pos->key_next = next - text;
					pos->val = vs;
					pos->val_len = ve - vs;
				}
			}
		}
		line = next;
	}
}

unsigned int GetPrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpDefault,
				     char *lpReturnedString, unsigned int nSize, const char *lpFileName)
{
	long len;
	char *text = read_text(lpFileName, &len);
	const char *src = lpDefault ? lpDefault : "";
	size_t n = strlen(src);
	struct ini_pos pos;

	if (text && lpAppName && lpKeyName) {
		find_key(text, len, lpAppName, lpKeyName, &pos);
		if (pos.key_start >= 0) {
			src = pos.val;
			n = pos.val_len;
		}
	}
	if (nSize == 0) {
		free(text);
		return 0;
	}
	if (n > nSize - 1) {
		n = nSize - 1;
		while (n > 0 && ((unsigned char)src[n] & 0xC0) == 0x80)
			n--;
	}
	memcpy(lpReturnedString, src, n);
	lpReturnedString[n] = '\0';
	free(text);
	return (unsigned int)n;
}

/* A NULL lpString removes the key, as on Windows. */
int WritePrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpString,
			      const char *lpFileName)
{
	long len, cut, resume;
	char *text, *p;
	FILE *f;
	struct ini_pos pos;

	if (!lpAppName || !lpKeyName || !lpFileName)
		return 0;
	text = read_text(lpFileName, &len);
	if (!text)
		text = calloc(1, 1);
	find_key(text, len, lpAppName, lpKeyName, &pos);
	if (pos.key_start >= 0) {
		cut = pos.key_start;
		resume = pos.key_next;
	} else if (!lpString) {
		free(text);
		return 1;
	} else {
		cut = resume = pos.sect_end >= 0 ? pos.sect_end : len;
	}

	p = unix_path(lpFileName);
	f = fopen(p, "wb");
	free(p);
	if (!f) {
		free(text);
		return 0;
	}
	fwrite(text, 1, cut, f);
	if (lpString) {
		if (cut > 0 && text[cut - 1] != '\n')
			fputc('\n', f);
		if (pos.sect_end < 0)
			fprintf(f, "[%s]\n", lpAppName);
		fprintf(f, "%s=%s\n", lpKeyName, lpString);
	}
	fwrite(text + resume, 1, len - resume, f);
	free(text);
	return fclose(f) == 0;
}

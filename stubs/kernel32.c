/*
 * Stand-in for KERNEL32.DLL's GetPrivateProfileString and WritePrivateProfileString,
 * the two Windows profile calls that Form1, Form2 and Form3 make on setting.ini.
 * Off Windows, the dllmap in App.config sends them here (libkernel32.so beside the exe).
 * It reads and writes the INI file itself, with Windows' rules as far as the program uses them:
 * section and key names match case-insensitively; a missing file, section or key gives the
 * default; a value comes back whole but for the blanks around it; a write creates the file,
 * the section or the key, or replaces the value, and leaves the rest of the file as it was.
 * Mono hands the strings in as UTF-8, and the returned string's buffer as nSize bytes.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

struct spot {
	const char *sect_end;           /* end of the section's last non-blank line; NULL: no section */
	const char *line, *line_end;    /* the key's line; NULL: no key */
	const char *val, *val_end;      /* its value */
};

/* The path comes in Windows form: '\' is the separator. */
static char *unix_path(const char *file)
{
	char *path = strdup(file), *p;
	for (p = path; *p; p++)
		if (*p == '\\')
			*p = '/';
	return path;
}

/* The whole file, NUL-terminated; NULL when it can't be read. */
static char *load(const char *path, long *len)
{
	FILE *f = fopen(path, "rb");
	char *buf;
	if (!f)
		return NULL;
	fseek(f, 0, SEEK_END);
	*len = ftell(f);
	fseek(f, 0, SEEK_SET);
	buf = malloc(*len + 1);
	*len = (long)fread(buf, 1, *len, f);
	buf[*len] = 0;
	fclose(f);
	return buf;
}

static const char *trim_left(const char *s, const char *e)
{
	while (s < e && isspace((unsigned char)*s))
		s++;
	return s;
}

static const char *trim_right(const char *s, const char *e)
{
	while (e > s && isspace((unsigned char)e[-1]))
		e--;
	return e;
}

static int same(const char *s, const char *e, const char *name)
{
	size_t n = strlen(name);
	return (size_t)(e - s) == n && strncasecmp(s, name, n) == 0;
}

/* Finds the first [section] and its key in buf. */
static void find(const char *buf, const char *end, const char *section, const char *key, struct spot *sp)
{
	const char *p, *nl, *s, *e, *eq;
	int in = 0;
	memset(sp, 0, sizeof *sp);
	for (p = buf; p < end; p = nl) {
		nl = memchr(p, '\n', end - p);
		nl = nl ? nl + 1 : end;
		s = trim_left(p, nl);
		e = trim_right(s, nl);
		if (s < e && *s == '[') {
			if (in)
				break;
			eq = memchr(s, ']', e - s);
			if (eq && same(trim_left(s + 1, eq), trim_right(s + 1, eq), section)) {
				in = 1;
				sp->sect_end = nl;
			}
			continue;
		}
		if (!in || s == e)
			continue;
		sp->sect_end = nl;
		eq = memchr(s, '=', e - s);
		if (!sp->line && eq && same(s, trim_right(s, eq), key)) {
			sp->line = p;
			sp->line_end = nl;
			sp->val = trim_left(eq + 1, e);
			sp->val_end = e;
		}
	}
}

int GetPrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpDefault,
                            char *lpReturnedString, int nSize, const char *lpFileName)
{
	char *path = unix_path(lpFileName);
	const char *v = lpDefault ? lpDefault : "", *ve = v + strlen(v);
	long len = 0;
	char *buf = load(path, &len);
	struct spot sp;
	int n = 0;
	if (buf) {
		find(buf, buf + len, lpAppName, lpKeyName, &sp);
		if (sp.line) {
			v = sp.val;
			ve = sp.val_end;
		}
	}
	if (nSize > 0) {
		n = (int)(ve - v);
		if (n > nSize - 1) {
			n = nSize - 1;
			while (n > 0 && ((unsigned char)v[n] & 0xC0) == 0x80)
				n--;    /* no character cut in two */
		}
		memcpy(lpReturnedString, v, n);
		lpReturnedString[n] = 0;
	}
	free(buf);
	free(path);
	return n;
}

int WritePrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpString,
                              const char *lpFileName)
{
	char *path = unix_path(lpFileName);
	long len = 0;
	char *buf = load(path, &len);
	const char *end = buf + len, *eol, *at;
	struct spot sp;
	FILE *f;
	if (!buf)
		buf = strdup(""), end = buf;
	eol = strchr(buf, '\n') && !strstr(buf, "\r\n") ? "\n" : "\r\n";
	find(buf, end, lpAppName, lpKeyName, &sp);
	f = fopen(path, "wb");
	free(path);
	if (!f) {
		free(buf);
		return 0;
	}
	if (sp.line) {
		fwrite(buf, 1, sp.line - buf, f);
		fprintf(f, "%s=%s%s", lpKeyName, lpString, eol);
		fwrite(sp.line_end, 1, end - sp.line_end, f);
	} else {
		at = sp.sect_end ? sp.sect_end : end;
		fwrite(buf, 1, at - buf, f);
		if (at > buf && at[-1] != '\n')
			fputs(eol, f);
		if (!sp.sect_end)
			fprintf(f, "[%s]%s", lpAppName, eol);
		fprintf(f, "%s=%s%s", lpKeyName, lpString, eol);
		fwrite(at, 1, end - at, f);
	}
	free(buf);
	return fclose(f) == 0;
}
